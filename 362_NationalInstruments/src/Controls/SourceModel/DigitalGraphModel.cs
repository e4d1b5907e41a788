/*
 * Models a digital graph for the front panel: it keeps a horizontal cartesian axis and a digital
 * axis in owned subset collections, plus plots and cursors, and stores margin, index-data and
 * scale-layout flags as property symbols. Create runs Init and, only for graphs not being parsed,
 * InitializeNewModel fills in a default plot with one signal and both axes, which DigitalAxis and
 * HorizontalAxis then read at index zero. The font setters push a change from the base graph down
 * to cursors, plots and axes. The nested XAML helper turns the model into DigitalGraph markup: it
 * renames or converts certain properties, routes axes and plots to their DigitalGraph slots and
 * writes ActiveBus as a runtime attached property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model for <see cref="DigitalGraph"/>.
    /// </summary>
    public class DigitalGraphModel : GraphBaseModel, ICursorGraphModel, IGraphModelWithPlotAreaMargin, IGraphModelWithPreferIndexData
    {
        #region Symbols

        /// <summary>
        /// The indication for always ignoring scale layout settings.
        /// </summary>
        public static readonly PropertySymbol SuppressScaleLayoutSymbol =
             ExposePropertySymbol<DigitalGraphModel>(SuppressScaleLayoutName, false);

        /// <summary>
        /// The indication for always retrieving index data instead of time signals, when possible
        /// </summary>
        public static readonly PropertySymbol PreferIndexDataSymbol =
             ExposePropertySymbol<DigitalGraphModel>("PreferIndexData", false);

        /// <summary>
        /// The indication for the plot area margin of the cartesian Graph.
        /// </summary>
        public static readonly PropertySymbol PlotAreaMarginSymbol =
             ExposePropertySymbol<DigitalGraphModel>(PlotAreaMarginName, new SMThickness());
        #endregion

        #region Member Variables

        /// <summary>
        /// The name of the property which suppresses the scale layout settings.
        /// </summary>
        public const string SuppressScaleLayoutName = "SuppressScaleLayout";

        /// <summary>
        /// The name of the plot area margin property.
        /// </summary>
        public const string PlotAreaMarginName = "PlotAreaMargin";

        /// <summary>
        /// Serves both as the XML element name returned by XmlElementName and as the key in
        /// Create's parser factory attribute, so the two stay matched.
        /// </summary>
        private const string DigitalGraphName = "DigitalGraph";
        /// <summary>
        /// DigitalAxis only ever reads the first entry of this collection; InitializeNewModel adds
        /// exactly one axis for new graphs.
        /// </summary>
        private readonly OwnerComponentSubsetCollection<DigitalAxisModel> _digitalAxes;
        private readonly OwnerComponentSubsetCollection<CartesianAxisModel> _horizontalAxes;
        /// <summary>
        /// Hands out cursor labels in AssignCursorUniqueName that don't clash with the labels of
        /// the graph's other cursors.
        /// </summary>
        private readonly UniqueNameProvider _cursorNameProvider;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalGraphModel"/> class.
        /// </summary>
        public DigitalGraphModel()
        {
            _digitalAxes = new OwnerComponentSubsetCollection<DigitalAxisModel>(this);
            _horizontalAxes = new OwnerComponentSubsetCollection<CartesianAxisModel>(this);
            Cursors = new OwnerComponentSubsetCollection<CursorModel>(this);
            _cursorNameProvider = new UniqueNameProvider();
            _cursorNameProvider.AddNames(Cursors.Select(m => m.Label));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the currently selected plot.
        /// </summary>
        public DigitalPlotModel SelectedPlot { get; set; }

        /// <summary>
        /// Gets or sets the currently selected cursor.
        /// </summary>
        public CursorModel SelectedCursor { get; set; }

        /// <summary>
        /// Gets the digital axis for this graph.
        /// </summary>
        public DigitalAxisModel DigitalAxis
        {
            // Indexes the first element directly, so the digital axis must already have been added
            // (by InitializeNewModel or by parsing) before this getter is read.
            get { return _digitalAxes[0]; }
        }

        /// <summary>
        /// Gets the cartesian plot's horizontal axis.
        /// </summary>
        public CartesianAxisModel HorizontalAxis
        {
            // Same precondition as DigitalAxis: the first horizontal axis must exist before this
            // is read, and SetFontSize and the other font setters rely on it.
            get { return _horizontalAxes[0]; }
        }

        /// <summary>
        /// Gets a list of <see cref="CursorModel">CursorModels</see> associated with this graph.
        /// </summary>
        public OwnerComponentSubsetCollection<CursorModel> Cursors { get; }

        /// <summary>
        /// Explicit interface implementation that hands ICursorGraphModel callers the same owned
        /// collection as an IList.
        /// </summary>
        IList<CursorModel> ICursorGraphModel.Cursors => Cursors;

        /// <summary>
        /// Gets or sets the currently active bus with respect to the populated signals.
        /// Zero indicates that the active determination has not been done yet.
        /// </summary>
        public int ActiveBus { get; set; }

        /// <summary>
        /// Gets or sets the plot area margin of the cartesian Graph.
        /// </summary>
        public SMThickness PlotAreaMargin
        {
            get
            {
                // When no immediate value has been set, this yields the default registered with
                // the symbol, an empty SMThickness.
                return ImmediateValueOrDefault<SMThickness>(PlotAreaMarginSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(PlotAreaMarginSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a bool value indicating whether index data should always be retrieved for signals, when available.
        /// </summary>
        public bool PreferIndexData
        {
            get
            {
                // Falls back to the symbol's registered default of false when the value was never
                // set.
                return ImmediateValueOrDefault<bool>(PreferIndexDataSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(PreferIndexDataSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scale layout settings are always ignored.
        /// </summary>
        public bool SuppressScaleLayout
        {
            get
            {
                return ImmediateValueOrDefault<bool>(SuppressScaleLayoutSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(SuppressScaleLayoutSymbol, value);
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(DigitalGraphName, FrontPanelNamespaceSchema.ParsableNamespaceName);
        #endregion

        #region Methods
        /// <summary>
        /// Registers Create as the factory the XML parser calls for a DigitalGraph element in the
        /// front panel namespace.
        /// </summary>
        [XmlParserFactoryMethod(DigitalGraphName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static DigitalGraphModel Create(IElementCreateInfo info)
        {
            var model = new DigitalGraphModel();
            // Init runs for both parsed and new graphs; only the default content below depends on
            // ForParse.
            model.Init(info);
            // A parsed graph gets its plots and axes from the source being read, so only a graph
            // created fresh is given the default plot, signal and axes.
            if (!info.ForParse)
                model.InitializeNewModel(info);

            return model;
        }

        /// <summary>
        /// Builds the starting content of a new graph: one labelled plot holding one labelled
        /// digital signal, one horizontal axis fixed to the range 0 to 100, and one digital axis.
        /// </summary>
        void InitializeNewModel(IElementCreateInfo info)
        {
            // Create the default Plot and add it to the plot collection            
            var defaultPlot = CreatePlot(info);
            defaultPlot.Label = LocalizedStrings.GraphDefault_PlotName;

            var plotRenderer = DigitalSignalPlotModel.Create(info);
            plotRenderer.Label = LocalizedStrings.GraphDefault_SignalName;

            // The signal joins the plot's Signals before the plot is added to the graph's Plots.
            defaultPlot.Signals.Add(plotRenderer);
            Plots.Add(defaultPlot);

            // Create the plot's default horizontal axis and add it to the axes collection
            var overriddenHAxis = CartesianAxisModel.Create(info);
            overriddenHAxis.Orientation = SMOrientation.Horizontal;
            // With FitExactly as the adjuster, the axis starts at exactly 0 to 100.
            overriddenHAxis.Range = new Range<double>(0.0, 100.0);
            overriddenHAxis.Label = LocalizedStrings.GraphDefault_HorizontalAxisLabel;
            overriddenHAxis.Adjuster = RangeAdjuster.FitExactly;
            // The axis joins the graph first; EnsureMajorDivisions then runs and the label
            // presenter is set on the resulting MajorDivisions, so HorizontalAxis is readable from
            // this point.
            _horizontalAxes.Add(overriddenHAxis);
            overriddenHAxis.EnsureMajorDivisions(info);
            overriddenHAxis.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultDigitsOfPrecisionAxisFormatter;

            var yAxis = DigitalAxisModel.Create(info);
            _digitalAxes.Add(yAxis);
        }

        /// <inheritdoc />
        public override bool FilterComponent(NationalInstruments.SourceModel.Element component)
        {
            (component as DigitalPlotModel)?.ClearRenderers();

            // Any DigitalPlotModel passed in has its renderers cleared, so its GroupRenderer or
            // SignalRenderer getter builds them again when next read. Only renderer models give
            // true: a DigitalPlotRendererModel returns true, while a plot or any other element
            // returns false.
            if (component is DigitalPlotRendererModel) return true;
            return false;
        }

        /// <summary>
        /// Creates new plot.
        /// </summary>
        public DigitalPlotModel CreatePlot(IElementCreateInfo info)
        {
            return DigitalPlotModel.Create(info);
        }

        /// <summary>
        /// Assign the unique name for the <see cref="CursorModel">CursorModels</see> of this Graph.
        /// </summary>
        /// <param name="cursor">The <see cref="CursorModel"/> which should be assigned a new name.</param>
        public void AssignCursorUniqueName(CursorModel cursor)
        {
            // The cursor being named is excluded, so its own current label does not count as taken
            // when the provider picks a name built from the localized default cursor name.
            var cursorNames = Cursors.Except(cursor.ToEnumerable()).Select(a => a.Label);
            var name = _cursorNameProvider.GetName(LocalizedStrings.GraphDefault_CursorName, cursorNames);
            cursor.Label = name;
        }

        /// <summary>
        /// Create a new Cursor.
        /// </summary>
        public virtual CursorModel CreateCursor(IElementCreateInfo info)
        {
            return CursorModel.Create(info);
        }

        /// <inheritdoc />
        public override PropertyTypeModerator CreateModerator()
        {
            return DigitalGraphPropertyTypeModerator.CreateDigitalGraphTypeModerator(this);
        }

        /// <inheritdoc />
        public override void SetFontSize(float fontSize)
        {
            // Base settings apply first, then cursors, every plot and both axes get the new size,
            // with cursors and axes also updated as UI components.
            base.SetFontSize(fontSize);
            foreach (CursorModel cursor in Cursors)
            {
                cursor.SetContentFontSize(fontSize);
                FontSettingHelpers.SetFontSizeToUIComponentModel(cursor, false, fontSize);
            }

            foreach (PlotBaseModel plot in Plots)
                plot.SetContentFontSize(fontSize);

            // Both axes are read through their index-zero getters, so the graph must already hold
            // its axes when fonts are changed.
            HorizontalAxis.SetContentFontSize(fontSize);
            DigitalAxis.SetContentFontSize(fontSize);
            FontSettingHelpers.SetFontSizeToUIComponentModel(HorizontalAxis, false, fontSize);
            FontSettingHelpers.SetFontSizeToUIComponentModel(DigitalAxis, false, fontSize);
        }

        /// <inheritdoc />
        public override void SetFontFamily(string fontFamily)
        {
            // Cursors and plots are updated the same way as in SetFontSize; only HorizontalAxis
            // receives SetContentFontFamily, while both axes are set as UI components.
            base.SetFontFamily(fontFamily);
            foreach (CursorModel cursor in Cursors)
            {
                cursor.SetContentFontFamily(fontFamily);
                FontSettingHelpers.SetFontFamilyToUIComponentModel(cursor, false, fontFamily);
            }

            foreach (PlotBaseModel plot in Plots)
                plot.SetContentFontFamily(fontFamily);

            HorizontalAxis.SetContentFontFamily(fontFamily);
            FontSettingHelpers.SetFontFamilyToUIComponentModel(HorizontalAxis, false, fontFamily);
            FontSettingHelpers.SetFontFamilyToUIComponentModel(DigitalAxis, false, fontFamily);
        }

        /// <inheritdoc />
        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            // The merge flag goes to the base, cursor, plot and horizontal axis content calls; the
            // UI component calls for cursors and both axes always pass true as their last
            // argument.
            base.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout);
            foreach (CursorModel cursor in Cursors)
            {
                cursor.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
                FontSettingHelpers.SetFontStyleToUIComponentModel(cursor, false, fontStyle, true);
            }

            foreach (PlotBaseModel plot in Plots)
                plot.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);

            HorizontalAxis.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
            FontSettingHelpers.SetFontStyleToUIComponentModel(HorizontalAxis, false, fontStyle, true);
            FontSettingHelpers.SetFontStyleToUIComponentModel(DigitalAxis, false, fontStyle, true);
        }

        #endregion

        #region XAML Helpers

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => new DigitalGraphXamlHelper();

        /// <summary>
        /// Created anew each time XamlGenerationHelper is read, so its state lasts only for the
        /// generation that uses that instance.
        /// </summary>
        class DigitalGraphXamlHelper : GraphBaseXamlHelper
        {
            /// <summary>
            /// Collects the generated plot elements that VisitComponent passes to
            /// AddSimpleComponent, so every plot lands in the one DigitalGraph Plots collection
            /// instead of in a separate element.
            /// </summary>
            readonly ICollection<TypelessXamlElement> _plots = new Collection<TypelessXamlElement>();

            /// <inheritdoc />
            public override Type ControlType => typeof(DigitalGraph);

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // These two properties keep the default attribute name derived from the symbol;
                // every other property takes the base helper's naming.
                switch (propertyName.Name)
                {
                    case PlotAreaMarginName:
                    // This literal has to match the name given to PreferIndexDataSymbol, because
                    // the switch compares the symbol's name as a string.
                    case "PreferIndexData":
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue,
                TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The attribute name comes from AttributeName above, so PlotAreaMargin is written
                // under its default name.
                var controlAttribute = AttributeName(model, propertySymbol);

                switch (propertySymbol.Name)
                {
                    case PlotAreaMarginName:
                        var converter = new ThicknessConverter();
                        // The source-model thickness is cast to a WPF Thickness, and
                        // ThicknessConverter then writes it as a culture-invariant string such as
                        // "1,2,3,4", so the markup reads the same on any locale.
                        var value = (Thickness)(SMThickness)propertyValue.CurrentValue;
                        var str = converter.ConvertToInvariantString(value);
                        uiElement.AttributePropertyValues.Add(controlAttribute, str);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <inheritdoc />
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                string elementName;
                ICollection<TypelessXamlElement> collection;

                // Matches on the component's runtime type: each axis maps to a single named
                // DigitalGraph property with no collection, plots go to the shared Plots
                // collection, and anything else is left to the base helper.
                switch (component)
                {
                    case CartesianAxisModel _:
                        elementName = nameof(DigitalGraph.HorizontalAxis);
                        collection = null;
                        break;
                    case DigitalAxisModel _:
                        elementName = nameof(DigitalGraph.DigitalAxis);
                        collection = null;
                        break;
                    case DigitalPlotModel _:
                        elementName = nameof(DigitalGraph.Plots);
                        collection = _plots;
                        break;
                    default:
                        elementName = null;
                        collection = null;
                        break;
                }

                // Only the three recognised component kinds reach this branch; a null elementName
                // means the base helper handles the component.
                if (elementName != null)
                {
                    var xaml = XamlGenerationHelper.GenerateXamlForModel(component, context);
                    uiElement.AddSimpleComponent(xaml, elementName, collection);
                }
                else
                    base.VisitComponent(model, component, uiElement, context);
            }

            /// <inheritdoc />
            protected override void GenerateActiveGraphElementProperties(GraphBaseModel model, TypelessXamlElement xaml)
            {
                base.GenerateActiveGraphElementProperties(model, xaml);

                // The cast assumes this helper is only used for DigitalGraphModel, which
                // XamlGenerationHelper ensures by creating it.
                var digitalGraphModel = (DigitalGraphModel) model;

                var xmlns = ReflectionHelpers.GetXmlnsFromType(typeof(RuntimeAttachedProperties));
                var name = "RuntimeAttachedProperties.ActivePlot";

                // The graph's ActiveBus is written as the ActivePlot attached property from
                // RuntimeAttachedProperties; a value of zero marks that the active bus has not
                // been determined yet.
                xaml.AttributePropertyValues.Add(new NameWithNamespace(name, xmlns), digitalGraphModel.ActiveBus);
            }
        }
        #endregion
    }
}
