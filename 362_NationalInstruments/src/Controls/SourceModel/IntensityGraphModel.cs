using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Lstrings = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Represents an Intensity Graph model.
    /// </summary>
    public class IntensityGraphModel : GraphBaseModel, IHtmlGenerable, ICartesianGraphModel, IGraphModel, IGraphModelWithPlotAreaMargin
    {
        #region IntensityGraphModel Dps
        // We put the DP name here as a constant because we use it for named strings in the language description XML 
        // files so changing the value of this name will require a migration pass on all the language description XML 
        // files.
        /// <summary>
        /// Property name for Intensity Graph model
        /// </summary>
        public const string IntensityGraphName = "IntensityGraph";

        // We put the DP name here as a constant because we use it for named strings in the language description XML 
        // files so changing the value of this name will require a migration pass on all the language description XML 
        // files.
        /// <summary>
        /// Property name for Color Scale model
        /// </summary>
        public const string ColorScaleName = "ColorScale";

        /// <summary>
        /// Property name for Suppress Scale Layout model
        /// </summary>
        public const string SuppressScaleLayoutName = "SuppressScaleLayout";

        /// <summary>
        /// Property name for PlotAreaMargin model
        /// </summary>
        public const string PlotAreaMarginName = "PlotAreaMargin";

        /// <summary>
        /// The intensity type.
        /// </summary>
        public const string IntensityTypeName = "IntensityType";

        /// <summary>
        /// The intensity graph property symbol.
        /// </summary>
        public static readonly PropertySymbol IntensityTypeSymbol = 
            ExposePropertySymbol<IntensityGraphModel>(IntensityTypeName, null);

        /// <summary>
        /// Suppress Scale Layout property symbol
        /// </summary>
        public static readonly PropertySymbol SuppressScaleLayoutSymbol = ExposePropertySymbol<IntensityGraphModel>(
            SuppressScaleLayoutName, false);

        /// <summary>
        /// PlotAreaMargin property symbol
        /// </summary>
        public static readonly PropertySymbol PlotAreaMarginSymbol = ExposePropertySymbol<IntensityGraphModel>(
            PlotAreaMarginName, default(SMThickness));

        /// <summary>
        /// Holds the color scale; ColorScale reads index 0, so a model without a color scale throws
        /// on that access.
        /// </summary>
        private readonly OwnerComponentSubsetCollection<ColorScaleModel> _colorScales;

        /// <summary>
        /// Tracks axis labels so that new axes get names that don't clash with existing ones.
        /// </summary>
        private readonly UniqueNameProvider _axisNameProvider;
        #endregion

        #region IntensityGraphModel Methods
        /// <inheritdoc/>
        HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper
        {
            get { return new IntensityGraphHtmlGenerator(); }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper =>
            new IntensityGraphXamlHelper();

        /// <inheritdoc />
        public override void SetFontSize(float fontSize)
        {
            base.SetFontSize(fontSize);

            foreach (var axis in Axes)
            {
                axis.SetContentFontSize(fontSize);
                FontSettingHelpers.SetFontSizeToUIComponentModel(axis, false, fontSize);
            }

            // ColorScale must exist here; this throws on a model whose color scales are empty.
            ColorScale.SetContentFontSize(fontSize);
        }

        /// <inheritdoc />
        public override void SetFontFamily(string fontFamily)
        {
            base.SetFontFamily(fontFamily);

            foreach (var axis in Axes)
            {
                axis.SetContentFontFamily(fontFamily);
                FontSettingHelpers.SetFontFamilyToUIComponentModel(axis, false, fontFamily);
            }

            ColorScale.SetContentFontFamily(fontFamily);
        }

        /// <inheritdoc />
        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            base.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout);

            foreach (var axis in Axes)
            {
                axis.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
                FontSettingHelpers.SetFontStyleToUIComponentModel(axis, false, fontStyle, true);
            }

            ColorScale.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
        }

        /// <inheritdoc />
        internal override int MinimumNumberOfScales
        {
            // Three scales: the x axis, the y axis and the color scale made by InitializeNewModel.
            get { return 3; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraphModel"/> class.
        /// </summary>
        public IntensityGraphModel()
        {
            Axes = new OwnerComponentSubsetCollection<CartesianAxisModel>(this);
            _colorScales = new OwnerComponentSubsetCollection<ColorScaleModel>(this);
            _axisNameProvider = new UniqueNameProvider();
            // Axes is still empty at this point, so the provider starts with no names.
            _axisNameProvider.AddNames(Axes.Select(m => m.Label));
        }

        /// <summary>
        /// Gets the <see cref="ColorScaleModel"/>.
        /// </summary>
        public ColorScaleModel ColorScale
        {
            // Only the first color scale is exposed; further entries in the collection are ignored
            // here.
            get { return _colorScales[0]; }
        }

        /// <summary>
        /// Gets the axes of the Graph.
        /// </summary>
        public OwnerComponentSubsetCollection<CartesianAxisModel> Axes { get; }
        
        /// <summary>
        /// Gets or sets the typename of the intensity graph.
        /// </summary>
        public string IntensityType
        {
            get { return ImmediateValueOrDefault<string>(IntensityTypeSymbol); }
            set { SetOrReplaceImmediateValue(IntensityTypeSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the margin around the plot area of the Graph.
        /// </summary>
        public SMThickness PlotAreaMargin
        {
            get { return ImmediateValueOrDefault<SMThickness>(PlotAreaMarginSymbol); }
            set { SetOrReplaceImmediateValue(PlotAreaMarginSymbol, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the layout of the scale should be suppressed or not
        /// </summary>
        public bool SuppressScaleLayout
        {
            get { return ImmediateValueOrDefault<bool>(SuppressScaleLayoutSymbol); }
            set { SetOrReplaceImmediateValue(SuppressScaleLayoutSymbol, value); }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(IntensityGraphName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates a new instance of <see cref="IntensityGraphModel"/>.
        /// </summary>
        [XmlParserFactoryMethod(IntensityGraphName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static IntensityGraphModel Create(IElementCreateInfo info)
        {
            var graph = new IntensityGraphModel();

            // Parsed models get their color scale and axes from the file; defaults are built only
            // for newly created models.
            if (!info.ForParse)
                graph.InitializeNewModel(info);

            // Init runs after the defaults are added so it sees the finished component set.
            graph.Init(info);

            return graph;
        }

        private void InitializeNewModel(IElementCreateInfo info)
        {
            var colorScale = ColorScaleModel.Create(info);
            colorScale.Label = Lstrings.GraphDefault_IntensityColorScaleLabel;
            colorScale.LabelVisibility = SMVisibility.Collapsed;
            // Added before any axis, so it occupies index 0 of the color scale collection.
            _colorScales.Add(colorScale);

            // Major divisions must exist before their label presenter can be set.
            colorScale.EnsureMajorDivisions(info);
            colorScale.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultSignificantDigitsAxisFormatter;

            var xAxis = CreateAxis(info);
            xAxis.Orientation = SMOrientation.Horizontal;
            // FitExactly keeps the default 0 to 100 range instead of widening it to round values.
            xAxis.Adjuster = RangeAdjuster.FitExactly;
            xAxis.Range = new Range<double>(0, 100);
            xAxis.Label = Lstrings.GraphDefault_IntensityXAxisLabel;
            Axes.Add(xAxis);

            xAxis.EnsureMajorDivisions(info);
            xAxis.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultDigitsOfPrecisionAxisFormatter;

            // No orientation is set here, so the y axis keeps CartesianAxisModel's default
            // orientation.
            var yAxis = CreateAxis(info);
            yAxis.Adjuster = RangeAdjuster.FitExactly;
            yAxis.Range = new Range<double>(0, 50);
            yAxis.Label = Lstrings.GraphDefault_IntensityYAxisLabel;
            Axes.Add(yAxis);

            yAxis.EnsureMajorDivisions(info);
            yAxis.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultDigitsOfPrecisionAxisFormatter;
        }

        /// <inheritdoc/> 
        public override bool FilterComponent(Element component)
        {
            // Only color scales go into this graph's filtered component set; axes are tracked
            // through Axes.
            return component is ColorScaleModel;
        }

        /// <inheritdoc/>
        public override string SpecificKind
        {
            get
            {
                // An empty or null IntensityType falls back to the base kind.
                if (IntensityType == null || IntensityType.IsEmpty())
                    return base.SpecificKind;

                return IntensityType;
            }
        }

        /// <inheritdoc/> 
        public override PropertyTypeModerator CreateModerator()
        {
            return new IntensityGraphPropertyTypeModerator(this);
        }

        /// <summary>
        /// Creates an axis specific to this IntensityGraph.
        /// </summary>
        /// <remarks>
        /// Override this method if you need customized axes for your <see cref="IntensityGraphModel"/> derivative.
        /// </remarks>
        public virtual CartesianAxisModel CreateAxis(IElementCreateInfo info)
        {
            return CartesianAxisModel.Create(info);
        }

        /// <summary>
        /// Creates a cursor specific to this IntensityGraph.
        /// </summary>
        /// <remarks>
        /// Override this method if you need customized cursors for your <see cref="IntensityGraphModel"/> derivative.
        /// </remarks>
        public virtual CursorModel CreateCursor(IElementCreateInfo info)
        {
            return CursorModel.Create(info);
        }

        #region ICartesianGraphModel Implementation
        // Implementing this interface allows us to easily pass around our graph model to become cartesian.

        private IList<CartesianAxisModel> _cartesianGraphModelAxes;

        IList<CartesianAxisModel> ICartesianGraphModel.Axes
        {
            // The read-only view is created once and cached; it wraps Axes, so later axis changes
            // are seen through it, assuming ToReadOnlyCollection wraps rather than copies.
            get { return _cartesianGraphModelAxes ?? (_cartesianGraphModelAxes = Axes.ToReadOnlyCollection()); }
        }

        /// <summary>
        /// Assigns a unique name to the axis. 
        /// </summary>
        /// <param name="axis"></param>
        public void AssignAxisUniqueName(CartesianAxisModel axis)
        {
            // The axis being renamed is left out so that its current label does not block reusing
            // that name.
            var selector = Axes.Except(axis.ToEnumerable()).Select(a => a.Label);
            var uniqueName = _axisNameProvider.GetName(Lstrings.GraphDefault_AxisName, selector);
            axis.Label = uniqueName;
        }

        /// <inheritdoc />
        void ICartesianGraphModel.AssignCursorUniqueName(CursorModel cursor)
        {
            // This graph type has no cursors to name through this interface.
            throw new NotSupportedException();
        }
        #endregion ICartesianGraphModel Implementation

        #region IntensityGraphHtmlGenerator class

        /// <summary>
        /// IntensityGraphHtmlGenerator generates the html specific content for the IntensityGraph control
        /// </summary>
        protected class IntensityGraphHtmlGenerator : GraphBaseHtmlGenerator
        {
            /// <inheritdoc/>
            public override string JsonModelKind
            {
                get { return "niIntensityGraph"; }
            }

            /// <inheritdoc/>
            public override string HtmlElementName
            {
                get { return "ni-intensity-graph"; }
            }

            /// <inheritdoc/>
            public override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case PlotAreaMarginName:
                        context.AttributeName = "plot-area-margin";
                        // The margin is written as JSON text rather than as a XAML thickness.
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializePlotAreaMargin((SMThickness)propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <inheritdoc/>
            public override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case PlotAreaMarginName:
                        context.AttributeName = "plotAreaMargin";
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializePlotAreaMargin((SMThickness)propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }
        }
        #endregion

        #region IntensityGraphXamlHelper class

        private class IntensityGraphXamlHelper : GraphBaseXamlHelper
        {
            public override Type ControlType =>
                typeof(IntensityGraph);

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                var name = (string) propertyName.Name;

                switch (name)
                {
                    case PlotAreaMarginName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(
                UIModel model,
                PropertySymbol propertySymbol,
                PropertyExpression propertyValue,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                var attributeName = AttributeName(model, propertySymbol);
                var name = propertySymbol.Name;
                switch (name)
                {
                    case PlotAreaMarginName:

                        // ReSharper disable once RedundantNameQualifier
                        var converter = new System.Windows.ThicknessConverter(); 
                        // The model thickness is cast to a WPF Thickness so the WPF converter can
                        // format it.
                        var thickness = (System.Windows.Thickness) (SMThickness) propertyValue.CurrentValue;
                        // The invariant form keeps the numbers independent of the current culture.
                        var value = converter.ConvertToInvariantString(thickness);
                        uiElement.AttributePropertyValues.Add(attributeName, value);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <inheritdoc />
            public override void VisitComponent(
                UIModel model,
                UIModel component,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                string componentSymbolStr;
                if (component is CartesianAxisModel)
                {
                    var axis = (CartesianAxisModel) component;
                    // The slot name comes from the orientation, for example "HorizontalAxis" or
                    // "VerticalAxis".
                    componentSymbolStr = axis.Orientation + "Axis";
                }
                else if (component is ColorScaleModel)
                {
                    componentSymbolStr = ColorScaleName;
                }
                else
                {
                    componentSymbolStr = null;
                }

                if (componentSymbolStr != null)
                {
                    // Axes and the color scale go into named slots on the graph element; any other
                    // component gets the base handling.
                    var childElement = GenerateXamlForModel(component, context);
                    uiElement.AddSimpleComponent(childElement, componentSymbolStr);
                }
                else
                {
                    base.VisitComponent(model, component, uiElement, context);
                }
            }
        }

        #endregion
        #endregion
    }
}
