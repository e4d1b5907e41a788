using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using TreeControl = NationalInstruments.Conversion.Classic.Heap.TreeControl;
using PlotData = NationalInstruments.Conversion.Classic.Heap.PlotData;
using InterpolationMode = NationalInstruments.Conversion.Classic.Heap.InterpolationMode;
using PointStyle = NationalInstruments.Conversion.Classic.Heap.PointStyle;
using RelativeLocation = NationalInstruments.Controls.RelativeLocation;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Base class for all graph control initializers.
    /// </summary>
    internal abstract class GraphInitializerBase : IGraphInitializer
    {
        /// <summary>
        /// Create the corresponding Xcontrol and configure model.
        /// </summary>
        /// <param name="context">BasicObjectConversionContext object which contains conversion helper methods</param>
        /// <param name="controlContext">Control this object is associated with</param>
        /// <remarks>
        /// The model should be added to the parent but the subclasses may return a placeholder control as well.
        /// </remarks>
        /// <returns>Null if model creation fails</returns>
        public abstract GraphBaseModel CreateControl(BasicObjectConversionContext context, IControlContext controlContext);

        /// <summary>
        /// Configure the graph component model.
        /// </summary>
        /// <param name="context">BasicObjectConversionContext object which contains conversion helper methods</param>
        /// <param name="model">The control model to configure properties on</param>
        /// <param name="controlContext">Control this object is associated with</param>
        /// <remarks>
        /// Don't forget to call the base implementation first.
        /// </remarks>
        public abstract void ConfigureGraphControl(BasicObjectConversionContext context, VisualModel model, IControlContext controlContext);

        /// <summary>
        /// Parent graph being initialized
        /// </summary>
        protected StdGraph Graph { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stdGraph">Graph being initialized</param>
        protected GraphInitializerBase(StdGraph stdGraph)
        {
            Graph = stdGraph;
        }

        /// <summary>
        /// Creates the cursor and scale legend models
        /// </summary>
        /// <param name="graphModelBase">Graph model to act as parent</param>
        protected static void CreateCommonLegends(GraphBaseModel graphModelBase)
        {
            // The cursor legend, scale legend and tools start out hidden. The Configure* methods
            // later make them visible only if the matching part exists and is not hidden.
            CursorLegendModel cursorModel = CursorLegendModel.Create(ElementCreateInfo.ForNew);
            cursorModel.Graph = graphModelBase;
            cursorModel.Visible = false;
            ScaleLegendModel scaleModel = ScaleLegendModel.Create(ElementCreateInfo.ForNew);
            scaleModel.Graph = graphModelBase;
            scaleModel.Visible = false;
            GraphToolsModel toolsModel = GraphToolsModel.Create(ElementCreateInfo.ForNew);
            toolsModel.Graph = graphModelBase;
            toolsModel.Visible = false;
        }

        /// <summary>
        /// Creates the plot legend model
        /// </summary>
        /// <param name="graphModelBase">Graph model to act as parent</param>
        protected static void CreatePlotLegend(GraphBaseModel graphModelBase)
        {
            // Unlike the other followers, the plot legend starts out visible.
            PlotLegendModel plotModel = PlotLegendModel.Create(ElementCreateInfo.ForNew);
            plotModel.Graph = graphModelBase;
            plotModel.Visible = true;
        }

        /// <summary>
        /// Sets the graph control models left and top properties so that the child controls will render.
        /// </summary>
        /// <remarks>
        /// We don't have a clean way of accessing this value like we do in controls, or in the old XControls.
        /// We could possibly get it by calling UIBounds.RectInScreenCoords on both objects. However, it is not
        /// clear which coordinate system the ScreenCoords is relative to.
        /// </remarks>
        protected static void PositionChildAtCorrectOffset(StdGraph stdGraph, Part childPart, GraphBaseModel graphModel, GraphFollowerModel slaveModel)
        {
            // Child offsets are measured against the frame part, not the whole graph. If the frame
            // is missing, the follower keeps whatever position it already had.
            Cosmetic frame = stdGraph.FindPart(PartID.Frame) as Cosmetic;

            if(frame != null)
            {
                // The child keeps its distance from the frame. For example, with frame X 10, child
                // X 40 and graph Left 100, the follower's Left becomes 130.
                slaveModel.Left = graphModel.Left + (childPart.Bounds.X - frame.Bounds.X);
                slaveModel.Top = graphModel.Top + (childPart.Bounds.Y - frame.Bounds.Y);
            }
        }

        /// <summary>
        /// Configures properties common to all graph types - bounds, graph tools menu, scale legend, cursor legend.
        /// </summary>
        protected static void ConfigureCommonProperties(StdGraph stdGraph, BasicObjectConversionContext context, GraphBaseModel model)
        {
            // The representation type comes from the default data item of the bindable model, so
            // the graph reports the same data type as its default property.
            model.RepresentationType = model.ToBindable().GetDefaultPropertyDataItem().DataType;

            // The scale legend has rendering information we need.
            // We configure it and the cursor legend before other graph tasks so we can be sure
            // the GraphBaseModel's scale and cursor legends have good data in them.
            ConfigureScaleLegend(stdGraph, model);
            ConfigureCursorLegend(stdGraph, model);

            MultiCosmetic graphTool = stdGraph.FindPart(PartID.GraphMoveTool) as MultiCosmetic;
            GraphToolsModel toolsModel = model.FollowerControls.OfType<GraphToolsModel>().FirstOrDefault();

            if (graphTool != null && toolsModel != null)
            {
                toolsModel.Visible = !graphTool.Hidden;
                PositionChildAtCorrectOffset(stdGraph, graphTool, model, toolsModel);
            }

            Cosmetic frame = stdGraph.FindPart(PartID.Frame) as Cosmetic;

            // Only the width and height come from the frame. Left and Top stay as they were,
            // because the follower controls were offset relative to them.
            if (frame != null)
            {
                // The frame size is cast to float. Without a frame part, the model keeps its
                // existing bounds.
                model.Bounds = new SMRect(model.Bounds.Left, model.Bounds.Top,
                                          (float) frame.Bounds.Width, (float) frame.Bounds.Height);
            }
        }

        /// <summary>
        /// Sets the visibility and position of the scale legend model from the scale legend part of the graph.
        /// </summary>
        protected static void ConfigureScaleLegend(StdGraph stdGraph, GraphBaseModel model)
        {
            IndexArray scaleLegend = stdGraph.FindPart(PartID.ScaleLegend) as IndexArray;
            ScaleLegendModel scaleModel = model.FollowerControls.OfType<ScaleLegendModel>().First();

            if (scaleLegend != null && scaleModel != null)
            {
                scaleModel.Visible = !scaleLegend.Hidden;
                PositionChildAtCorrectOffset(stdGraph, scaleLegend, model, scaleModel);
            }
        }

        /// <summary>
        /// Fills in information not covered in the Init Bounds conversion
        /// </summary>
        protected static void ConfigurePlotLegend(StdGraph stdGraph, GraphBaseModel model)
        {
            IndexArray plotLegend = stdGraph.FindPart(PartID.PlotLegend) as IndexArray;
            PlotLegendModel plotModel = model.FollowerControls.OfType<PlotLegendModel>().First();

            if (plotLegend != null && plotModel != null)
            {
                plotModel.Visible = !plotLegend.Hidden;
                PositionChildAtCorrectOffset(stdGraph, plotLegend, model, plotModel);
            }
        }

        // Here we take the settings from the cursor legend (TreeControl) and stuff
        // them into the cursor legend model that we found hanging off of the graph model.
        protected static void ConfigureCursorLegend(StdGraph stdGraph, GraphBaseModel model)
        {
            TreeControl cursor = stdGraph.FindPart(PartID.NewGraphCurs) as TreeControl;
            CursorLegendModel cursorModel = model.FollowerControls.OfType<CursorLegendModel>().First();

            if (cursor != null && cursorModel != null)
            {
                cursorModel.Visible = !cursor.Hidden;
                PositionChildAtCorrectOffset(stdGraph, cursor, model, cursorModel);
            }
        }

        // Graph title is separate from RA Scale title.       
        protected static bool TrySetScaleLabel(Scale scale, ScaleModel scaleModel)
        {
            // NOTE checking for Text.Value != null effectively means checking for scale title
            Label scaleNameLabel = scale.Children.OfType<Label>().FirstOrDefault(label => label.Text.Value != null);

            if (scaleNameLabel == null)
            {
                return false;
            }

            scaleModel.Label = scaleNameLabel.Text.Value;
            return true;
        }

        /// <summary>
        /// Converts System.Drawing.Color to NationalInstruments.Core.SMColor
        /// </summary>
        /// <returns>the color semantically equivalent to the specified GDI+ color</returns>
        protected static SMColor ToSMColor(Color color)
        {
            return new SMColor(color.A, color.R, color.G, color.B);
        }

        protected static IEnumerable<Scale> GetScalePartsInOrder(StdGraph graph)
        {
            // Scales are sorted by part ID and then by part order. ConfigureCartesianAxes pairs
            // the i-th axis with the i-th scale in this order, so the axis list must be built in
            // the same order.
            return graph.Children.
                       OfType<Scale>().
                       OrderBy(s => s.PartID).
                       ThenBy(s => s.PartOrder);
        }

        /// <summary>
        /// Configures the generic plots.
        /// </summary>
        /// <param name="stdGraph">The graph.</param>
        /// <param name="context">The context of this conversion.</param>
        /// <param name="plots">The plots.</param>
        protected static void ConfigurePlots(StdGraph stdGraph, BasicObjectConversionContext context, IList<PlotBaseModel> plots)
        {
            // Each plot model is matched by index with the MPlot entry at the same position. If
            // MPlot is null, no plot is configured at all.
            for (int index = 0; index < plots.Count; index++)
            {
                CartesianPlotModel plotModel = plots[index] as CartesianPlotModel;
                PlotData[] mplotData = stdGraph.MPlot;
                if (mplotData != null)
                {
                    PlotData plotData = mplotData.ElementAt(index);
                    PlotRendererModel renderer = plotModel.Renderer;

                    if ((plotData.PlotDataFlags & PlotFlags.Hidden) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.PlotPropertyNotSupported(
                                                        stdGraph.Label.Text.Value, plotModel.Label,
                                                        ClassicNodeResources.Hidden));
                    }

                    FillBaseline fillBaseline = GetFillBaselineFromFillStyle(plotData.FillStyles);
                    SMColor fillColor = ToSMColor(plotData.Color);
                    IRenderableGraphModel graphModel = plotModel.Owner as IRenderableGraphModel;

                    // A fully opaque white color is treated as a stored placeholder. It is
                    // replaced with the first default plot color the owning graph offers.
                    if (graphModel != null && fillColor == _defaultPlotColor)
                    {
                        // in all likelihood, the we're dealing with a color that was stored in order to pick the next default plot color
                        fillColor = graphModel.GetDefaultPlotColors().ElementAt(0);
                    }

                    SMSolidColorBrush fillBrush = new SMSolidColorBrush(fillColor);

                    // The bar branch runs only when a bar bit is set and the whole style value is
                    // below 255. Any other style goes to the line, point and area path.
                    if ((plotData.FillStyles & FillStyles.BarMask) != 0 && (int)plotData.FillStyles < 255) //vertical or horizontal bar style is checked somewhere within the entire style
                    {
                        //clear properties that aren't relevant
                        renderer.ClearProperty(PlotRendererModel.LineStrokeSymbol);
                        // In bar mode, point and area fill and the line stroke are cleared so that
                        // only the bar settings are left on the renderer.
                        renderer.ClearProperty(PlotRendererModel.PointFillSymbol);
                        renderer.ClearProperty(PlotRendererModel.AreaFillSymbol);

                        if ((plotData.FillStyles & FillStyles.HorizontalBar) != 0)//horizontal bar style
                        {
                            context.ErrorLog.LogMessage(ConversionMessageFactory.HorizontalBarsNotSupported(
                                                            stdGraph.Label.Text.Value, plotModel.Label));
                        }

                        // A bar baseline and fill are set only when the fill style names a
                        // baseline. Otherwise the bar baseline property is cleared.
                        if (fillBaseline != null)
                        {
                            renderer.BarBaseline = fillBaseline;
                            renderer.BarFill = fillBrush;
                        }
                        else
                        {
                            renderer.ClearProperty(PlotRendererModel.BarBaselineSymbol);
                        }
                    }
                    else
                    {
                        // In the non-bar path, the bar fill is cleared first so bar settings
                        // cannot remain alongside area, point or line settings.
                        renderer.ClearProperty(PlotRendererModel.BarFillSymbol);

                        if (fillBaseline != null)
                        {
                            renderer.AreaBaseline = fillBaseline;
                            renderer.AreaFill = fillBrush;
                        }
                        else
                        {
                            renderer.ClearProperty(PlotRendererModel.AreaBaselineSymbol);

                            // Fill-to-plot-start has no baseline, so no area fill is written. Only
                            // a message is logged.
                            if ((plotData.FillStyles & FillStyles.FillToPlotStart) == FillStyles.FillToPlotStart)
                            {
                                context.ErrorLog.LogMessage(ConversionMessageFactory.PlotFillToPlotNotSupported(
                                                                stdGraph.Label.Text.Value, plotModel.Label));
                            }
                        }

                        if (plotData.PointStyle != PointStyle.None)
                        {
                            // Points, area and line all share the same brush. A separate point
                            // color is not carried over; it is only reported when it differs from
                            // the plot color.
                            renderer.PointFill = fillBrush;
                            renderer.PointShape = GetPointShapeFromPointStyle(plotData.PointStyle);
                            AddPointStyleErrorMessage(context, stdGraph.Label.Text.Value, plotModel.Label,
                                                      plotData.PointStyle);

                            if (plotData.PointColor != plotData.Color)
                            {
                                context.ErrorLog.LogMessage(ConversionMessageFactory.PlotPropertyNotSupported(
                                                                stdGraph.Label.Text.Value, plotModel.Label,
                                                                ClassicNodeResources.PointColor));
                            }
                        }
                        else
                        {
                            renderer.ClearProperty(PlotRendererModel.PointFillSymbol);
                        }

                        // Line thickness has a floor of 1. A width of 0 becomes 1, and 2.5 stays
                        // 2.5.
                        renderer.LineThickness = Math.Max(plotData.Width, 1.0);

                        if ((plotData.PlotDataFlags & PlotFlags.AntiAlias) != 0)
                        {
                            context.ErrorLog.LogMessage(ConversionMessageFactory.PlotPropertyNotSupported(
                                                            stdGraph.Label.Text.Value, plotModel.Label,
                                                            ClassicNodeResources.AntiAlias));
                        }

                        if (plotData.Interpolation != InterpolationMode.None)
                        {
                            // The line stroke and style are set only when some interpolation is
                            // used. Modes other than Line are still drawn as lines, and a message
                            // is logged for them.
                            renderer.LineStroke = fillBrush;
                            renderer.LineStyle = GetLineStyleFromPlotDataLineStyle(plotData.LineStyle);

                            if (plotData.Interpolation != InterpolationMode.Line)
                            {
                                context.ErrorLog.LogMessage(ConversionMessageFactory.PlotPropertyNotSupported(
                                                                stdGraph.Label.Text.Value, plotModel.Label,
                                                                ClassicNodeResources.InterpolationMode));
                            }

                            if (plotData.LineStyle == PlotDataLineStyle.DashDotDotDash)
                            {
                                context.ErrorLog.LogMessage(ConversionMessageFactory.PlotPropertyNotSupported(
                                                                stdGraph.Label.Text.Value, plotModel.Label,
                                                                ClassicNodeResources.LineStyle));
                            }
                        }
                        else if (plotData.PointStyle != PointStyle.None)
                        {
                            // With no interpolation but a point style, the line stroke is cleared
                            // so that only markers are drawn. If there are neither points nor
                            // interpolation, the stroke is left as it is.
                            renderer.ClearProperty(PlotRendererModel.LineStrokeSymbol);
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Helper method that simplifies creating the model.  CreateCartesianAxesModels being a shared
        /// utility function that we want to keep out of the main initializer's namespace. This does the
        /// work of creating the axis model by getting all settings in a single call.
        /// </summary>
        /// <remarks>
        /// The default scale values are set to unit scale between 0 and 10. Don't use the dynamic properties, they will
        /// not affect the final values.</remarks>
        protected static CartesianAxisModel CreateCartesianAxisModel(StdGraph stdGraph, GraphBaseModel graphModel,
                                                                     SMOrientation orientation,
                                                                     RangeAdjuster rangeAdjuster, Scale scalePart)
        {
            CartesianAxisModel axisModel = CartesianAxisModel.Create(ElementCreateInfo.ForNew);
            axisModel.Orientation = orientation;
            // The 0 to 10 range is a starting value. ConfigureCartesianAxis replaces it with the
            // scale's own range.
            axisModel.Range = new Range<double>(0, 10);
            axisModel.Adjuster = rangeAdjuster;
            axisModel.ValueType =
                (NationalInstruments.DataTypes.ValriTor) axisModel.DefaultValue(CartesianAxisModel.ValueTypeSymbol);

            return axisModel;
        }

        /// <summary>
        /// Ports the DMin/DMax to a normalized min/max scale range
        /// </summary>
        protected static Range<double> CreateScaleRange(Scale scale, out bool inverted)
        {
            // The Graph Control uses a inverted range rather than DMin/DMax, which are fixed.
            inverted = scale.DMax < scale.DMin;

            // Min and max are normalized and the direction goes into the out flag. For example,
            // DMin 10 and DMax 0 give the range 0 to 10 with inverted set to true.
            double min = Math.Min(scale.DMin, scale.DMax);
            double max = Math.Max(scale.DMin, scale.DMax);

            return new Range<double>(min, max);
        }

        protected static SMVisibility GetScaleLabelVisibility(Scale scale)
        {
            BasicObject scaleName = scale.FindPart(PartID.ScaleName);

            // The label is collapsed both when the scale name part is missing and when it is
            // hidden.
            if (scaleName == null || scaleName.Hidden)
            {
                return SMVisibility.Collapsed;
            }

            return SMVisibility.Visible;
        }

        /// <summary>
        /// Configures common cartesian axis model properties based on the scale and various other parts.
        /// </summary>
        protected static void ConfigureCartesianAxis(StdGraph stdGraph, BasicObjectConversionContext context, Scale scalePart, CartesianAxisModel axisModel)
        {
            bool inverted;
            axisModel.Range = CreateScaleRange(scalePart, out inverted);
            axisModel.IsInverted = inverted;
            axisModel.LabelVisibility = GetScaleLabelVisibility(scalePart);

            if (scalePart.IsLogarithmic)
            {
                // Only logarithmic scales change the scale kind. Linear scales keep the model's
                // default.
                axisModel.ScaleKind = RangeScaleKind.LogarithmBase10;
            }

            // Major divisions and grid lines are created here because the steps below write to
            // MajorDivisions and MajorGridLines.
            axisModel.EnsureMajorDivisions(ElementCreateInfo.ForNew);
            axisModel.EnsureMajorGridLines(ElementCreateInfo.ForNew);
            axisModel.MajorDivisions.LabelPresenter =
                SMValueFormatter.GetFormatterFromInvariantString(
                    AxisFormatStringConverter.ConvertDisplayFormat(stdGraph, context, scalePart, axisModel.Label));

            BasicObjectFlag flags = scalePart.Flags;
            bool deferUpdates = (flags & BasicObjectFlag.DeferUpdates) != 0;
            bool clusterAutoArrangeHoriz = (flags & BasicObjectFlag.ClusterAutoArrangeHorizontalMask) != 0;
            bool tabAsFlat = (flags & BasicObjectFlag.TabAsFlatMask) != 0;
            bool clusterAutoArrangeVert = (flags & BasicObjectFlag.ClusterAutoArrangeVerticalMask) != 0;
            bool pictMenuActualSize = (flags & BasicObjectFlag.PictMenuActualSize) != 0;

            // deferUpdates controls whether labels exist/their visibility
            // clusterAutoArrage controls whether they fit within the plot area. Note this overrides deferUpdates
            axisModel.MajorDivisions.LabelVisibility = (deferUpdates || clusterAutoArrangeHoriz)? SMVisibility.Visible : SMVisibility.Collapsed;
            // The count mode of 2 applies only when horizontal auto-arrange is set and
            // defer-updates is not. Every other combination uses automatic divisions.
            axisModel.MajorDivisions.Mode = (clusterAutoArrangeHoriz && !deferUpdates) ? RangeDivisionsMode.CreateCountMode(2) : RangeDivisionsMode.Auto;

            // tabAsFlag controls whether tick shows, clusterAutoArrangeVert equals tick shows too.
            axisModel.MajorDivisions.TickVisibility = (tabAsFlat || clusterAutoArrangeVert)? SMVisibility.Visible : SMVisibility.Collapsed;

            // The minor ticks are shown only when the PictMenuActualSize flag is set on the scale.
            axisModel.MinorTickVisibility = pictMenuActualSize ? SMVisibility.Visible : SMVisibility.Collapsed;
            string nodeName = stdGraph.Label.Text.Value;

            if(scalePart.Hidden)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(nodeName, axisModel.Label, ClassicNodeResources.Hidden));
            }
            
            // Grid data - doesn't exist for controls
            Cosmetic contentRect = stdGraph.FindPart(PartID.ContentRect) as Cosmetic;

            // If there is no content rectangle part, Location keeps its default value.
            if (contentRect != null)
            {
                if(axisModel.Orientation == SMOrientation.Vertical)
                {
                    // A vertical axis that starts left of the content area goes to LeftOrTop, and
                    // otherwise to RightOrBottom.
                    axisModel.Location = (scalePart.DynBounds.X < contentRect.Bounds.Left)
                        ? RelativeLocation.LeftOrTop
                        : RelativeLocation.RightOrBottom;
                }
                else
                {
                    // y-axix, top == maxVal, bottom == minVal for X-Core.
                    axisModel.Location = (scalePart.DynBounds.Y < contentRect.Bounds.Top)
                        ? RelativeLocation.RightOrBottom
                        : RelativeLocation.LeftOrTop;
                }
            }

            // Scale data is matched to the scale part by both part ID and part order. If no entry
            // matches, the grid and adjuster settings are skipped.
            ScaleData scaleData = stdGraph.ScaleData.FirstOrDefault(
                data => (data.PartID == (short)scalePart.PartID) && (data.PartOrder == scalePart.PartOrder));

            if(scaleData != null)
            {
                // grid attributes
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(nodeName, axisModel.Label, ClassicNodeResources.MinorGridVisibility));
                // Major grid lines are shown unless the stored grid color is fully transparent.
                // The other color channels do not affect visibility.
                axisModel.MajorGridLines.Visibility = (scaleData.GridMaxColor.A != 0) ? SMVisibility.Visible : SMVisibility.Collapsed;

                if (scaleData.GridMaxColor != Color.FromArgb(255, 153, 153, 0) /* default color */)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(nodeName, axisModel.Label, ClassicNodeResources.MajorGridColor));
                }

                if(!scaleData.IsAutoScaled)
                {
                    // A scale without autoscaling still gets a fixed adjuster. The horizontal axis
                    // of a chart gets ContinuousChart, and every other axis gets None.
                    if ((axisModel.Owner as ChartModel != null) && (axisModel.Orientation == SMOrientation.Horizontal))
                    {
                        axisModel.Adjuster = RangeAdjuster.ContinuousChart;
                    }
                    else
                    {
                        axisModel.Adjuster = RangeAdjuster.None;
                    }
                }
                else
                {
                    // For the horizontal axis of an autoscaled chart, the adjuster passed to
                    // CreateCartesianAxisModel is left unchanged.
                    if ((axisModel.Owner as ChartModel != null) && (axisModel.Orientation == SMOrientation.Horizontal))
                    {
                        // autoscaling of time axis of a chart is unsupported, and controlling visibility(fit) isn't possible
                    }
                    else if (scalePart.IsLooseFit)
                    {
                        // A horizontal axis fits over all data, while a vertical axis fits over
                        // the visible data. The loose flag picks the loose variant.
                        axisModel.Adjuster = (axisModel.Orientation == SMOrientation.Horizontal)
                            ? RangeAdjuster.FitLoosely
                            : RangeAdjuster.FitVisibleLoosely;
                    }
                    else
                    {
                        axisModel.Adjuster = (axisModel.Orientation == SMOrientation.Horizontal)
                           ? RangeAdjuster.FitExactly
                           : RangeAdjuster.FitVisibleExactly;
                    }
                }
            }

            // Scale data
            // Port values and see what they map to, setting as many scale properties as applicable
            if(scalePart.DOffset != 0.0)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(nodeName, axisModel.Label, ClassicNodeResources.Offset));
            }
            if(scalePart.DMultiplier != 1.0)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(nodeName, axisModel.Label, ClassicNodeResources.Multiplier));
            }

            // Colors
            Cosmetic cosmetic = scalePart.FindPart(PartID.Tick) as Cosmetic;
            if(cosmetic != null)
            {
                // Tick colors are never converted. Any color other than black only produces a
                // message.
                if(cosmetic.ForeColor != Color.Black)
                {
                    context.ErrorLog.LogMessage(
                        ConversionMessageFactory.ScalePropertyNotSupported(
                            nodeName, axisModel.Label,
                            ClassicNodeResources.MajorTickColor));
                }
            }
            cosmetic = scalePart.FindPart(PartID.MinTick) as Cosmetic;
            if (cosmetic != null)
            {
                if (cosmetic.ForeColor != Color.Black)
                {
                    context.ErrorLog.LogMessage(
                        ConversionMessageFactory.ScalePropertyNotSupported(
                            nodeName, axisModel.Label,
                            ClassicNodeResources.MinorTickColor));
                }
            }

            Label marker = scalePart.FindPart(PartID.Marker) as Label;

            // Only the first font run of the marker label sets the scale color. A marker without
            // font runs leaves the color unchanged.
            if (marker != null && marker.Text.FontRuns.Count > 0)
            {
                Color color = (marker.Text.FontRuns[0]).Color;
                // If the marker is black, ScaleColor is left at the model's default.
                if (color != Color.Black)
                {
                    // The alpha channel is forced to 255, so the stored transparency of the marker
                    // color is dropped.
                    axisModel.ScaleColor = new SMColor(255, color.R, color.G, color.B);
                }
            }
        }

        /// <summary>
        /// Configures the list of CartesianAxisModels based on the axis parts present in the XNode
        /// </summary>
        protected static void ConfigureCartesianAxes(StdGraph stdGraph, BasicObjectConversionContext context, IList<CartesianAxisModel> axes)
        {
            for (int i = 0; i < axes.Count; i++)
            {
                CartesianAxisModel axisModel = axes[i];
                // The i-th axis model always takes the i-th scale from GetScalePartsInOrder, so
                // the order of the axes list decides which scale each axis receives.
                Scale scale = GetScalePartsInOrder(stdGraph).ElementAt(i);
                ConfigureCartesianAxis(stdGraph, context, scale, axisModel);
            }
        }

        protected enum StyleErrorMessageObjectType
        {
            Cursor,
            Plot
        };

        private delegate ConversionMessage StyleErrorMessageGenerator(string nodeName, string plotName);

        protected static void AddPointStyleErrorMessage(StyleErrorMessageObjectType objectType, BasicObjectConversionContext context,
                                                      string controlName, string plotName, PointStyle pointStyle)
        {
            StyleErrorMessageGenerator messageGenerator;
            switch (objectType)
            {
                case StyleErrorMessageObjectType.Cursor:
                    messageGenerator = ConversionMessageFactory.CursorPointStyleNotSupported;
                    break;
                case StyleErrorMessageObjectType.Plot:
                    messageGenerator = ConversionMessageFactory.PlotPointStyleNotSupported;
                    break;
                default:
                    // Object types outside the enum throw an exception instead of quietly logging
                    // nothing.
                    throw new ArgumentOutOfRangeException(nameof(objectType));
            }

            // A message is logged only for the listed point styles. Filled styles, crosses, Xs and
            // the diamond produce none.
            switch (pointStyle)
            {
                case PointStyle.HollowCircle:
                case PointStyle.DonutCircle:
                case PointStyle.DottedCircle:
                case PointStyle.HollowBigBox:
                case PointStyle.DonutBigBox:
                case PointStyle.DottedBigBox:
                case PointStyle.Dot:
                case PointStyle.SmallDonutBox:
                    context.ErrorLog.LogMessage(messageGenerator(
                                                    controlName, plotName));
                    break;
            }
        }

        /// <summary>
        /// This overload is used for plot messages and always passes the Plot object type.
        /// </summary>
        private static void AddPointStyleErrorMessage(BasicObjectConversionContext context, string controlName, string plotName, PointStyle pointStyle)
        {
            AddPointStyleErrorMessage(StyleErrorMessageObjectType.Plot, context, controlName, plotName, pointStyle);
        }

        /// <summary>
        /// This is the placeholder color compared against in ConfigurePlots: opaque white.
        /// </summary>
        private static SMColor _defaultPlotColor = new SMColor(255, 255, 255, 255);

        private static FillBaseline GetFillBaselineFromFillStyle(FillStyles style)
        {
            FillBaseline fillBaseline = null;

            // The checks run in priority order, so a style with both the Zero and an infinity bit
            // maps to Zero. If no bit is set, the result is null, which makes callers clear the
            // baseline.
            if ((style & FillStyles.Zero) != 0)
            {
                fillBaseline = FillBaseline.Zero;
            }
            else if ((style & FillStyles.PositiveInfinity) != 0)
            {
                fillBaseline = FillBaseline.PositiveInfinity;
            }
            else if ((style & FillStyles.NegativeInfinity) != 0)
            {
                fillBaseline = FillBaseline.NegativeInfinity;
            }
            return fillBaseline;
        }

        /// <summary>
        /// It is assumed that the plotData.LineStyle is only used when the plotData.Interpolation mode is set to
        /// something other than NoInterpolation
        /// </summary>
        protected static LineStyle GetLineStyleFromPlotDataLineStyle(PlotDataLineStyle style)
        {
            // Any style not listed here maps to Solid. DashDotDotDash is reported separately in
            // ConfigurePlots.
            LineStyle lineStyle = LineStyle.Solid;

            switch (style)
            {
                case PlotDataLineStyle.Solid:
                    lineStyle = LineStyle.Solid;
                    break;
                case PlotDataLineStyle.Dash:
                    lineStyle = LineStyle.Dash;
                    break;
                case PlotDataLineStyle.Dot:
                    lineStyle = LineStyle.Dot;
                    break;
                case PlotDataLineStyle.DashDot:
                    lineStyle = LineStyle.DashDot;
                    break;
                case PlotDataLineStyle.DashDotDotDash:
                    // this is unsupported, fall back to dashed 
                    lineStyle = LineStyle.Dash;
                    break;
            }
            return lineStyle;
        }

        /// <summary>
        /// It is assumed that the plotData.PointStyle is only used when the plotData.Interpolation mode is set to
        /// NoInterpolation
        /// </summary>
        protected static PointShape GetPointShapeFromPointStyle(PointStyle pointStyle)
        {
            // Any point style not listed here maps to Rectangle.
            PointShape pointShape = PointShape.Rectangle;

            switch (pointStyle)
            {
                case PointStyle.HollowCircle:
                case PointStyle.FilledCircle:
                case PointStyle.DonutCircle:
                case PointStyle.DottedCircle:
                case PointStyle.Dot:
                    pointShape = PointShape.Ellipse;
                    break;
                case PointStyle.HollowBigBox:
                case PointStyle.FilledBigBox:
                case PointStyle.DonutBigBox:
                case PointStyle.DottedBigBox:
                case PointStyle.SmallFilledBox:
                case PointStyle.SmallDonutBox:
                    pointShape = PointShape.Rectangle;
                    break;
                case PointStyle.BigCross:
                case PointStyle.SmallCross:
                    pointShape = PointShape.Plus;
                    break;
                case PointStyle.BigX:
                case PointStyle.SmallX:
                    pointShape = PointShape.Cross;
                    break;
                case PointStyle.BigDonutDiamond:
                    pointShape = PointShape.Diamond;
                    break;
            }
            return pointShape;
        }              
    }
}
