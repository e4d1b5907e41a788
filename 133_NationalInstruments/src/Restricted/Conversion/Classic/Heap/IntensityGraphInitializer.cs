/*
 * Builds and configures an intensity graph model from a classic graph. CreateControl runs first:
 * it creates the model, replaces its default axes with one Cartesian axis for each non-Z classic
 * scale, sets up the color scale's divisions and adds the common legends. ConfigureGraphControl
 * then applies common properties, axes and plots to that same model, sets the scale legend height
 * and maps the classic Z scale onto the color scale. Z-scale settings the color scale cannot
 * represent are reported to the error log, and conversion carries on.
 */
namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    using NationalInstruments.Conversion.Classic.Converters;
    using NationalInstruments.Conversion.Classic.Heap;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Conversion.Classic.Resources;
    using NationalInstruments.Controls.SourceModel;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using System.Drawing;
    using System.Linq;
    using RangeAdjuster = NationalInstruments.Controls.RangeAdjuster;
    using RelativeLocation = NationalInstruments.Controls.RelativeLocation;
    
    /// <summary>
    /// Intensity Graph Initializer class
    /// </summary>
    internal class IntensityGraphInitializer : GraphInitializerBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraphInitializer"/> class.
        /// </summary>
        /// <param name="stdGraph">StdGraph object.</param>
        public IntensityGraphInitializer(StdGraph stdGraph)
            : base (stdGraph)
        {
        }

        /// <summary>
        /// Create Source model control.
        /// </summary>
        public override GraphBaseModel CreateControl(BasicObjectConversionContext context, IControlContext controlContext)
        {
            var graphModel = IntensityGraphModel.Create(ElementCreateInfo.ForNew);
            // The model's default axes are removed so that it holds only axes built from classic
            // scales, in the order GetScalePartsInOrder returns them.
            graphModel.Axes.Clear();
            GetScalePartsInOrder(Graph)
                .Where(s => s.PartID != PartID.ZScale)
                .SafeForEach(scale =>
                {
                    // The Z scale is left out here because it becomes the color scale. A Y scale
                    // maps to a vertical axis, and every other scale maps to a horizontal one, all
                    // with the FitExactly adjuster.
                    var axisModel = CreateCartesianAxisModel(
                        Graph,
                        graphModel,
                        scale.PartID == PartID.YScale ? SMOrientation.Vertical : SMOrientation.Horizontal,
                        RangeAdjuster.FitExactly,
                        scale);
                    // When no label can be taken from the scale, a unique name is assigned so that
                    // the axis can still be told apart from the others.
                    if (!TrySetScaleLabel(scale, axisModel))
                    {
                        graphModel.AssignAxisUniqueName(axisModel);
                    }
                    graphModel.Axes.Add(axisModel);
                });

            graphModel.ColorScale.EnsureMajorDivisions(ElementCreateInfo.ForNew);
            CreateCommonLegends(graphModel);
            return graphModel;
        }

        /// <summary>
        /// Configures the graph control.
        /// </summary>
        /// <param name="context">The Conversion Context</param>
        /// <param name="model">The SourceModel object to configure.</param>
        /// <param name="controlContext">IControlContext object.</param>
        public override void ConfigureGraphControl(BasicObjectConversionContext context, VisualModel model, IControlContext controlContext)
        {
            var graphModel = model as IntensityGraphModel;
            ConfigureCommonProperties(Graph, context, graphModel);
            ConfigureCartesianAxes(Graph, context, graphModel.Axes);
            ConfigurePlots(Graph, context, graphModel.Plots);
            // First throws InvalidOperationException when the model has no ScaleLegendModel
            // follower, so the model must already carry its legends.
            graphModel.FollowerControls.OfType<ScaleLegendModel>().First().Height = 75;
            ConfigureColorScale(Graph, graphModel.ColorScale, context);
        }

        private static void ConfigureColorScale(StdGraph stdGraph, ColorScaleModel colorScale, BasicObjectConversionContext context)
        {
            // Every color scale setting comes from the classic Z scale, which is expected to be a
            // Scale part.
            var scale = stdGraph.FindPart(PartID.ZScale) as Scale;
            TrySetScaleLabel(scale, colorScale);
            // CreateScaleRange reports through its out value whether the range runs backwards, and
            // that result becomes IsInverted.
            CreateScaleRange(scale, out bool invertScale);
            colorScale.IsInverted = invertScale;
            colorScale.LabelVisibility = GetScaleLabelVisibility(scale);

            // The graph's label text is used only to identify the graph in the messages logged
            // below.
            string graphLabelText = stdGraph.Label.Text.Value;

            // Interpolate Colors
            if (!scale.IsColorInterpolationEnabled)
            {
                // Disabled color interpolation cannot be represented on the color scale, so it is
                // only reported.
                context.ErrorLog.LogMessage(ConversionMessageFactory.IntensityGraphColorScalePropertyNotSupported(graphLabelText, colorScale.Label, ClassicNodeResources.DisableInterpolateColor));
            }

            // Logarithmic support
            if (scale.IsLogarithmic)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.IntensityGraphColorScalePropertyNotSupported(graphLabelText, colorScale.Label, ClassicNodeResources.Logarithmic));
            }

            colorScale.HighColor = ToSMColor(scale.HIColor);
            colorScale.LowColor = ToSMColor(scale.LoColor);

            // Each classic color marker becomes a gradient stop that puts its color at its value,
            // and the markers keep their order.
            var colorListData = scale
                        .ColorData
                        .ToArray()
                        .Select(cp => new SMGradientStop(ToSMColor(cp.MarkerColor), cp.MarkerValue))
                        .ToArray();

            colorScale.Markers = new SMLinearGradientBrush(colorListData);
            colorScale.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultSignificantDigitsAxisFormatter;
            colorScale.Location = RelativeLocation.Right;

            var marker = scale.FindPart(PartID.Marker) as Label;
            ScaleData colorScaleData;
            // ScaleColor changes only when the marker label's first font run is not black. A red
            // font gives an opaque red ScaleColor, because the alpha is forced to 0xFF. A black
            // font, or no font runs at all, leaves ScaleColor as it is.
            if (marker != null && marker.Text.FontRuns.Count > 0)
            {
                var fontColor = marker.Text.FontRuns[0].Color;
                if (fontColor != Color.Black)
                {
                    colorScale.ScaleColor = new SMColor(0xFF, fontColor.R, fontColor.G, fontColor.B);
                }
            }
            // Scale data is matched on both part ID and part order. When nothing matches, the
            // adjuster keeps its current value.
            colorScaleData = stdGraph.ScaleData.FirstOrDefault(data => data.PartID == (short)scale.PartID && data.PartOrder == scale.PartOrder);
            if (colorScaleData != null)
            {
                // An auto-scaled classic scale maps to FitExactly, and a fixed one maps to None.
                colorScale.Adjuster = colorScaleData.IsAutoScaled
                    ? RangeAdjuster.FitExactly
                    : RangeAdjuster.None;
            }

            // LooseFit not supported by ColorScale
            if (scale.IsLooseFit)
            {
                // Loose fit is reported but not converted.
                context.ErrorLog.LogMessage(ConversionMessageFactory.IntensityGraphColorScalePropertyNotSupported(graphLabelText, colorScale.Label, ClassicNodeResources.LooseFit));
            }
        }
    }
}
