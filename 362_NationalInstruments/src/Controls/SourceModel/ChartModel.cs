/*
 * Builds and serializes the chart source model. Create makes the model and, only for new models,
 * adds LabVIEW defaults: one plot, a horizontal axis, a vertical axis and one renderer per default
 * color. The data source is typed as a double with default 0.0, and SpecificKind reports a chart
 * kind from the first renderer's fills. The nested HTML helper adds the buffer size as either an
 * HTML property or a JSON property, and the XAML helper adds two attributes to every generated
 * element.
 */
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Json;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The Cartesian Chart source model.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ChartModel : CartesianGraphModel, IHtmlGenerable, IDescribeProxyFactory
    {
        /// <summary>
        /// Used both as the XML element's local name and in the parser factory attribute, so
        /// writing and reading the element go through the same name.
        /// </summary>
        private const string ChartName = "Chart";
        HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper => new ChartHtmlGenerator();

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartModel"/> class.
        /// </summary>
        protected ChartModel()
        {
        }

        /// <summary>
        /// Overrides the XML Element name for ChartModel.
        /// </summary>
        public override XName XmlElementName => XName.Get(ChartName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// Return a new instance of a ChartModel, initialized to its default value.
        /// </summary>
        /// <param name="info">
        /// The <see cref="IElementCreateInfo"/> whose values to use when initializing the model.
        /// </param>
        /// <returns>
        /// A new instance of ChartModel, initialized to it default value.
        /// </returns>
        [XmlParserFactoryMethod(ChartName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static ChartModel Create(IElementCreateInfo info)
        {
            var model = new ChartModel();
            // Init runs before any defaults so that the plot, axes and renderers are added to an
            // initialized model.
            model.Init(info);

            // During a parse, the plots, axes and renderers come from the parsed content, so
            // adding defaults here would duplicate them.
            if (!info.ForParse)
            {
                // Apply the LabVIEW defaults only for new models
                model.InitializeNewModel(info);
            }

            return model;
        }

        private void InitializeNewModel(IElementCreateInfo info)
        {
            var plot = CreatePlot(info);
            Plots.Add(plot);

            var horizontalAxis = CreateAxis(info);

            // Only the horizontal axis sets Orientation here; the vertical axis keeps whatever
            // CreateAxis gives it.
            horizontalAxis.Orientation = SMOrientation.Horizontal;
            // With the ContinuousChart adjuster, SerializeAutoScale maps this axis to
            // "sliding-window", starting over 0 to 100.
            horizontalAxis.Range = new Range<double>(0, 100);
            horizontalAxis.Label = LocalizedStrings.GraphDefault_HorizontalAxisLabel;
            horizontalAxis.Adjuster = RangeAdjuster.ContinuousChart;
            Axes.Add(horizontalAxis);
            // Called after the axis is added and before MajorDivisions is used on the next line.
            horizontalAxis.EnsureMajorDivisions(info);
            horizontalAxis.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultDigitsOfPrecisionAxisFormatter;

            var verticalAxis = CreateAxis(info);

            // FitVisibleLoosely is serialized as "loose" auto scaling.
            verticalAxis.Adjuster = RangeAdjuster.FitVisibleLoosely;
            verticalAxis.Label = LocalizedStrings.GraphDefault_VerticalAxisLabel;
            Axes.Add(verticalAxis);
            verticalAxis.EnsureMajorDivisions(info);
            verticalAxis.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultSignificantDigitsAxisFormatter;

            // Each default color becomes a renderer with only a solid line stroke. With no point,
            // area or bar fill, SpecificKind falls through to the base kind.
            foreach (PlotRendererModel plotRendererModel in this.GetDefaultPlotColors()
                .Select(color =>
                    new PlotRendererModel
                    {
                        LineStroke = new SMSolidColorBrush(color),
                    }))
            {
                this.Renderers.Add(plotRendererModel);
            }
        }

        /// <inheritdoc/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            var id = identifier.Name;

            // The default value of 0.0 agrees with the double type that GetPropertyType reports
            // for the same property.
            if (id == DataSourceName)
            {
                return 0.0;
            }

            return base.DefaultValue(identifier);
        }

        /// <inheritdoc/>
        public override string SpecificKind
        {
            get
            {
                // Only the first renderer decides the kind. For example, PointFill plus LineStroke
                // gives "LineAndPointChart", PointFill alone gives "ScatterChart", and PointFill
                // is checked before area and bar fills.
                if (Renderers.Count > 0)
                {
                    PlotRendererModel plotRenderer = Renderers[0];
                    if (plotRenderer.PointFill != null)
                    {
                        return plotRenderer.LineStroke != null ?
                            "LineAndPointChart" : "ScatterChart";
                    }
                    else if (plotRenderer.AreaFill != null)
                    {
                        return "AreaChart";
                    }
                    else if (plotRenderer.BarFill != null)
                    {
                        return "BarChart";
                    }
                }

                // Reached when there are no renderers or the first renderer has none of the
                // checked fills.
                return base.SpecificKind;
            }
        }

        /// <inheritdoc/>
        public override PropertyTypeModerator? CreateModerator()
        {
            return GraphPropertyTypeModerator.CreateChartTypeModerator(this);
        }

        /// <inheritdoc cref="IXamlGenerable.XamlGenerationHelper" />
        public override XamlGenerationHelper XamlGenerationHelper => new ChartXamlHelper();

        /// <inheritdoc/>
        public override System.Type? GetPropertyType(PropertySymbol identifier)
        {
            var id = identifier.Name;

            // Narrows the data source to a single double, so the chart's value is one number
            // rather than the base graph's type.
            if (id == DataSourceName)
            {
                return typeof(double);
            }

            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Gets the string ID for the proxy factory.
        /// </summary>
        public string ProxyFactoryName
        {
            get
            {
                return ControlProxyHelper.ChartProxyId;
            }
        }

        /// <summary>
        /// HTML generation helper for the chart.
        /// </summary>
        protected class ChartHtmlGenerator : CartesianGraphHtmlGenerator
        {
            /// <inheritdoc/>
            public override string JsonModelKind => "niChart";

            /// <inheritdoc/>
            public override string HtmlElementName => "ni-chart";

            /// <inheritdoc/>
            public override void GenerateAdditionalData(UIModel model, TypelessHtmlElement uiElement, HtmlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                // When the model has no buffer size provider, the size is serialized as 0.
                JsonValue bufferSize = JsonDataTypeSerializer.SerializeInt(model.ToBindable().GetBufferSizeProvider()?.BufferSize ?? 0);
                // Exactly one form is emitted: the HTML attribute when HTML properties are
                // requested, otherwise the JSON property.
                if (context.Hints.AreFlagsSet(HtmlGenerationHints.GenerateHtmlProperties))
                {
                    uiElement.AddHtmlProperty("buffer-size", bufferSize);
                    return;
                }

                uiElement.AddJsonProperty("bufferSize", bufferSize);
            }
        }

        /// <summary>
        /// XAML generation helper for the chart.
        /// </summary>
        protected class ChartXamlHelper : GraphXamlHelper
        {
            /// <inheritdoc/>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                // Background processing is always written as false for charts.
                uiElement.AttributePropertyValues.Add(
                    new NameWithNamespace("GraphConfiguration.UseBackgroundProcessing", "http://schemas.ni.com/controls/2009/xaml/presentation/primitives"),
                    false);
                // Tags the element with the chart proxy ID, the same value that ProxyFactoryName
                // returns.
                uiElement.AttributePropertyValues.Add(
                    new NameWithNamespace("PanelProxyHelper.ProxyIdentifier", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime"),
                    ControlProxyHelper.ChartProxyId);
            }
        }
    }
}
