/*
 * Holds the editable model of a Cartesian graph and turns it into XAML, HTML and JSON. The graph
 * owns three child collections (axes, cursors and plot renderers) and four graph-level properties
 * stored as property symbols, and it passes font changes down to every cursor and axis. Create
 * builds the model; unless the model is being parsed, InitializeNewModel then adds one plot, a
 * horizontal and a vertical axis, and one renderer per default color. The nested
 * CartesianGraphHtmlGenerator and GraphXamlHelper handle the graph-specific properties and
 * children during output, and hand everything else to the base graph helpers. A scoped flag lets
 * OnTypeChanged tell a data-type change made through SetOwnedDataType apart from other type
 * changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Markup.Localizer;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Foundation;

using AttributeName = NationalInstruments.SourceModel.NameWithNamespace;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source level representation for the Cartesian graph control.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class CartesianGraphModel : GraphBaseModel, IHtmlGenerable,
        IGraphModelWithPlotAreaMargin, IGraphModelWithPreferIndexData,
        ICartesianGraphModel, IRenderableGraphModel, ICursorGraphModel
    {
        /// <summary>
        /// Element names and attribute names.
        /// </summary>
        public const string GraphName = "Graph",
            AxesName = "Axes",
            CursorsName = "Cursors",
            RenderModeName = "RenderMode",
            PreferIndexDataName = "PreferIndexData",
            SuppressScaleLayoutName = "SuppressScaleLayout",
            PlotAreaMarginName = "PlotAreaMargin";

        /// <summary>
        /// Raised only for the length of SetOwnedDataType, so OnTypeChanged can skip resetting axis
        /// formatters for type changes made on that path.
        /// </summary>
        private readonly ScopedFlag _settingOwnedDataType = new ScopedFlag("Setting owned data type.");

        /// <summary>
        /// Gives out unique axis labels in AssignAxisUniqueName; the constructor seeds it with the
        /// labels of the axes present at that point.
        /// </summary>
        private readonly UniqueNameProvider _axisNameProvider;
        /// <summary>
        /// Gives out unique cursor labels in AssignCursorUniqueName, seeded in the same way as the
        /// axis provider.
        /// </summary>
        private readonly UniqueNameProvider _cursorNameProvider;

        #region IHtmlGenerable members

        /// <inheritdoc />
        NationalInstruments.SourceModel.HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper
        {
            // Each access returns a new generator, so generators keep no state from one use to the
            // next.
            get { return new CartesianGraphHtmlGenerator(); }
        }

        #endregion


        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // A new helper is returned on each access; its _axes and _plots collections
                // therefore start empty for each generation run.
                return new GraphXamlHelper();
            }
        }


        /// <inheritdoc />
        public override void SetFontSize(float fontSize)
        {
            // The base call styles the graph itself, then each cursor and axis receives the size
            // twice: once for its content font and once through the UI component helper.
            base.SetFontSize(fontSize);
            foreach (var cursor in Cursors)
            {
                cursor.SetContentFontSize(fontSize);
                FontSettingHelpers.SetFontSizeToUIComponentModel(cursor, false, fontSize);
            }
            foreach (var axes in Axes)
            {
                axes.SetContentFontSize(fontSize);
                FontSettingHelpers.SetFontSizeToUIComponentModel(axes, false, fontSize);
            }
        }


        /// <inheritdoc />
        public override void SetFontFamily(string fontFamily)
        {
            // Same order as SetFontSize: the graph first, then the content font and component font
            // of every cursor and then every axis.
            base.SetFontFamily(fontFamily);
            foreach (var cursor in Cursors)
            {
                cursor.SetContentFontFamily(fontFamily);
                FontSettingHelpers.SetFontFamilyToUIComponentModel(cursor, false, fontFamily);
            }
            foreach (var axes in Axes)
            {
                axes.SetContentFontFamily(fontFamily);
                FontSettingHelpers.SetFontFamilyToUIComponentModel(axes, false, fontFamily);
            }
        }


        /// <inheritdoc />
        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            // Style changes follow the same graph, cursors, axes order; mergeUnderlineAndStrikeout
            // goes only to the content calls, and the component calls always pass true.
            base.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout);
            foreach (var cursor in Cursors)
            {
                cursor.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
                FontSettingHelpers.SetFontStyleToUIComponentModel(cursor, false, fontStyle, true);
            }
            foreach (var axes in Axes)
            {
                axes.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
                FontSettingHelpers.SetFontStyleToUIComponentModel(axes, false, fontStyle, true);
            }
        }

        /// <inheritdoc />
        public override void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The using block clears the flag when the base call returns, even if it throws, so
            // later type changes are treated as not coming from this method.
            using (_settingOwnedDataType.SetFlag())
            {
                base.SetOwnedDataType(dataType, symbol);
            }
        }

        /// <inheritdoc />
        protected override void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            // The base handles the type change first; the axis formatter reset below runs
            // afterwards.
            base.OnTypeChanged(oldType, newType);

            // A type counts as numeric if it is numeric itself or is an array with a numeric
            // element type. For example, a double array counts as numeric and a string array does
            // not.
            var oldTypeIsNumeric = oldType.IsNumeric() || oldType.GetElementTypeIfArray().IsNumeric();
            var newTypeIsNumeric = newType.IsNumeric() || newType.GetElementTypeIfArray().IsNumeric();

            // Reset the horizontal visible axes to the default formatter, depending on its
            // numeric type.
            // Limited to when the type is changed by the user, not programmatically.
            if (oldTypeIsNumeric != newTypeIsNumeric && !_settingOwnedDataType.IsSet)
            {
                // One default formatter is computed for the new type and shared by every
                // horizontal axis below.
                var formatter = this.GetDefaultHorizontalAxisFormatter();
                foreach (var axis in Axes)
                {
                    if (axis.Orientation == SMOrientation.Horizontal)
                    {
                        // EnsureMajorDivisions creates the divisions when they are missing, so the
                        // formatter can be set on every horizontal axis.
                        var divisions = axis.MajorDivisions ?? axis.EnsureMajorDivisions(null);
                        divisions.LabelPresenter = formatter;
                    }
                }
            }
        }


        /// <summary>
        /// Initializes an empty <see cref="CartesianGraphModel"/>.
        /// </summary>
        public CartesianGraphModel()
            : base()
        {
            // Each subset collection is owned by this graph and holds only the components of its
            // own element type.
            Axes = new OwnerComponentSubsetCollection<CartesianAxisModel>(this);
            Cursors = new OwnerComponentSubsetCollection<CursorModel>(this);
            Renderers = new OwnerComponentSubsetCollection<PlotRendererModel>(this);

            _axisNameProvider = new UniqueNameProvider();
            // The providers are seeded from whatever labels the collections hold right after
            // construction.
            _axisNameProvider.AddNames(Axes.Select(m => m.Label));
            _cursorNameProvider = new UniqueNameProvider();
            _cursorNameProvider.AddNames(Cursors.Select(m => m.Label));
        }

        /// <summary>
        /// Gets or sets the currently selected <see cref="CartesianPlotModel"/>. This is the plot whose properties
        /// are exposed at the root of the plot's <see cref="NationalInstruments.SourceModel.IXmlPersistable"/> XML.
        /// </summary>
        public CartesianPlotModel SelectedPlot { get; set; }

        /// <summary>
        /// Gets or sets the current <see cref="CursorModel"/>. This is the model whose properties are exposed
        /// at the root of the cursor's <see cref="NationalInstruments.SourceModel.IXmlPersistable"/> XML.
        /// </summary>
        public CursorModel SelectedCursor { get; set; }

        /// <summary>
        /// Gets the collection of <see cref="CartesianAxisModel"/>s.
        /// </summary>
        public OwnerComponentSubsetCollection<CartesianAxisModel> Axes { get; }
            
        /// <summary>
        /// Gets the collection of <see cref="CursorModel"/>s.
        /// </summary>
        public OwnerComponentSubsetCollection<CursorModel> Cursors { get; }

        /// <summary>
        /// Gets the collection of <see cref="PlotRendererModel"/>s.
        /// </summary>
        public OwnerComponentSubsetCollection<PlotRendererModel> Renderers { get; }

        /// <summary>
        /// Gets or sets the active plot.
        /// </summary>
        public int ActivePlot { get; set; }

        /// <summary>
        /// Gets or sets the active cursor.
        /// </summary>
        public int ActiveCursor { get; set; }

        /// <summary>
        /// Index of the active horizontal scale. It is written as a runtime attached property
        /// during XAML generation, together with ActivePlot, ActiveCursor and ActiveYScale.
        /// </summary>
        public int ActiveXScale { get; set; }

        /// <summary>
        /// Gets or sets the Y active scale.
        /// </summary>
        /// <value>The Y active scale.</value>
        public int ActiveYScale { get; set; }

        /// <summary>
        /// The interface view of the selected plot. Setting a plot that is not a CartesianPlotModel
        /// throws InvalidCastException, while null is passed through.
        /// </summary>
        RenderablePlotModel IRenderableGraphModel.SelectedPlot
        {
            get { return SelectedPlot; }
            set { SelectedPlot = (CartesianPlotModel)value; }
        }

        #region ICartesianGraphModel Members

        /// <summary>
        /// Creates an axis for this graph.
        /// </summary>
        /// <param name="info">Element creation info.</param>
        /// <returns>New axis.</returns>
        public virtual CartesianAxisModel CreateAxis(IElementCreateInfo info)
        {
            // Virtual so that a derived graph can create its own axis type; InitializeNewModel
            // builds both default axes through this method.
            return CartesianAxisModel.Create(info);
        }

        /// <summary>
        /// These explicit interface members return the same collection instances as the public
        /// properties, so edits through either view change the same data.
        /// </summary>
        IList<CartesianAxisModel> ICartesianGraphModel.Axes { get { return Axes; } }

        IList<PlotRendererModel> IRenderableGraphModel.Renderers { get { return Renderers; } }

        IList<CursorModel> ICursorGraphModel.Cursors { get { return Cursors; } }

        #endregion ICartesianGraphModel Members

        #region User controllable properties
        /// <summary>
        /// Available <see cref="DynamicPropertyVariableModel"/> symbols.
        /// </summary>
        public static readonly PropertySymbol RenderModeSymbol = ExposePropertySymbol<CartesianGraphModel>(RenderModeName, RenderMode.Auto),
            PreferIndexDataSymbol = ExposePropertySymbol<CartesianGraphModel>(PreferIndexDataName, false),
            SuppressScaleLayoutSymbol = ExposePropertySymbol<CartesianGraphModel>(SuppressScaleLayoutName, false),
            PlotAreaMarginSymbol = ExposePropertySymbol<CartesianGraphModel>(PlotAreaMarginName, new SMThickness());
        #endregion

        #region IGraphModelWithPreferIndexData Properties

        /// <summary>
        /// Gets or sets the rendering mode.
        /// </summary>
        public RenderMode RenderMode
        {
            // When no immediate value is set, the getter returns the symbol's default; for
            // RenderMode that default is RenderMode.Auto.
            get { return ImmediateValueOrDefault<RenderMode>(RenderModeSymbol); }
            set { SetOrReplaceImmediateValue(RenderModeSymbol, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the graph should use an index strategy rather than creating new render data during rendering and scaling operations.
        /// </summary>
        public bool PreferIndexData
        {
            // Defaults to false when no immediate value has been set.
            get { return ImmediateValueOrDefault<bool>(PreferIndexDataSymbol); }
            set { SetOrReplaceImmediateValue(PreferIndexDataSymbol, value); }
        }
        #endregion IGraphModelWithPreferIndexData Properties

        #region IGraphModelSharedAxis Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance should suppress changes to the plot 
        /// area from changes to its scales and shared axes.
        /// </summary>
        /// <value><c>true</c> if this instance should suppress scale-triggered plot area layout changes; otherwise, <c>false</c>.</value>
        public bool SuppressScaleLayout
        {
            // Defaults to false when no immediate value has been set. The XAML helper writes no
            // attribute for it.
            get { return ImmediateValueOrDefault<bool>(SuppressScaleLayoutSymbol); }
            set { SetOrReplaceImmediateValue(SuppressScaleLayoutSymbol, value); }
        }

        #endregion

        #region IGraphModelWithPlotAreaMargins Properties

        /// <inheritdoc />
        public SMThickness PlotAreaMargin
        {
            // Defaults to an empty SMThickness. In HTML and JSON output it is written by the
            // nested generator under its own attribute names.
            get { return ImmediateValueOrDefault<SMThickness>(PlotAreaMarginSymbol); }
            set { SetOrReplaceImmediateValue(PlotAreaMarginSymbol, value); }
        }
        #endregion IGraphModelWithPlotAreaMargin Properties

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // Matches the name and namespace in the XmlParserFactoryMethod attribute on Create, so
            // a Graph element that is written out parses back through Create.
            get { return XName.Get(GraphName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        #region Child model instantiation

        /// <summary>
        /// Create a new <see cref="CartesianGraphModel"/>
        /// </summary>
        /// <param name="info">Element creation information</param>
        /// <returns>A new CartesianGraphModel</returns>
        [XmlParserFactoryMethod(GraphName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static CartesianGraphModel Create(IElementCreateInfo info)
        {
            // Init must run before any children are added. Parsed models skip the defaults,
            // because their axes, plots and renderers come from the XML being parsed.
            CartesianGraphModel model = new CartesianGraphModel();
            model.Init(info);

            if (!info.ForParse)
            {
                model.InitializeNewModel(info);
            }

            return model;
        }

        private void InitializeNewModel(IElementCreateInfo info)
        {
            // Add a plot.
            RenderablePlotModel plot = CreatePlot(info);
            // CreatePlot is virtual, but later steps cast this plot to CartesianPlotModel, so any
            // override must return that type or a subclass of it.
            Plots.Add(plot);

            // Add a horizontal axis
            CartesianAxisModel xAxis = CreateAxis(info);
            // The horizontal axis starts at 0 to 100 with the FitExactly adjuster. The vertical
            // axis below keeps its default orientation and uses FitVisibleLoosely.
            xAxis.Orientation = SMOrientation.Horizontal;
            xAxis.Range = new Range<double>(0, 100);
            xAxis.Label = LocalizedStrings.GraphDefault_HorizontalAxisLabel;
            xAxis.Adjuster = RangeAdjuster.FitExactly;
            Axes.Add(xAxis);
            // The horizontal axis uses a digits-of-precision formatter. This is the same kind of
            // default that OnTypeChanged may later replace with GetDefaultHorizontalAxisFormatter.
            xAxis.EnsureMajorDivisions(info).LabelPresenter = GraphModelHelpers.DefaultDigitsOfPrecisionAxisFormatter;

            // Add a Vertical axis
            CartesianAxisModel yAxis = CreateAxis(info);
            yAxis.Adjuster = RangeAdjuster.FitVisibleLoosely;
            yAxis.Label = LocalizedStrings.GraphDefault_VerticalAxisLabel;
            Axes.Add(yAxis);
            // The vertical axis uses a significant-digits formatter. OnTypeChanged never touches
            // it, because it changes only horizontal axes.
            yAxis.EnsureMajorDivisions(info).LabelPresenter = GraphModelHelpers.DefaultSignificantDigitsAxisFormatter;

            // Set the plot's scale to the xAxis.
            ((CartesianPlotModel)plot).HorizontalScale = xAxis;
            ((CartesianPlotModel)plot).VerticalScale = yAxis;

            // Add a renderer for each default plot color.
            foreach (var renderer in this.GetDefaultPlotColors().Select(color => new PlotRendererModel {LineStroke = new SMSolidColorBrush(color)}))
            {
                // Each renderer gets only a solid LineStroke in one default color, so the number
                // of renderers equals the number of default colors.
                Renderers.Add(renderer);
            }
        }
        #endregion Child model instantiation

        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                // Only the first renderer decides the kind, and fills are checked in a fixed
                // order. PointFill with LineStroke gives "LineAndPointGraph", PointFill alone
                // gives "ScatterGraph", then AreaFill and BarFill are tested. A renderer with only
                // a LineStroke matches none of these and falls back to the base kind.
                if (Renderers.Count > 0)
                {
                    if (Renderers[0].PointFill != null)
                    {
                        if (Renderers[0].LineStroke != null)
                            return "LineAndPointGraph";
                        return "ScatterGraph";
                    }
                    if (Renderers[0].AreaFill != null)
                    {
                        return "AreaGraph";
                    }
                    if (Renderers[0].BarFill != null)
                    {
                        return "BarGraph";
                    }
                }
                return base.SpecificKind;
            }
        }

        /// <inheritdoc />
        public override PropertyTypeModerator CreateModerator()
        {
            // Property type rules come from the shared graph moderator factory, which is given
            // this graph.
            return GraphPropertyTypeModerator.CreateGraphTypeModerator(this);
        }

        public override QueryResult<T> QueryService<T>()
        {
            // For ISearchable, the base service is reused if one exists and a
            // DefaultSearchableService is created if not. In both cases its SearchType is changed
            // to this domain plus ":GeneralGraph".
            if (typeof(T) == typeof(ISearchable))
            {
                var result = base.QueryService<ISearchable>().FirstOrDefault();
                if (result == null)
                {
                    result = new DefaultSearchableService(this);
                }
                result.SearchType = DomainName + ":GeneralGraph";
                // T equals ISearchable on this branch, so the as-cast always succeeds.
                return new QueryResult<T>(result as T);
            }
            return base.QueryService<T>();
        }

        public override bool FilterComponent(Element component)
        {
            // Only PlotRendererModel instances pass this filter; every other element returns
            // false.
            return component is PlotRendererModel;
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // The four graph-level property names map to fixed types; any other name is resolved
            // by the base.
            switch (identifier.Name)
            {
                case RenderModeName:
                    return typeof(RenderMode);
                case PreferIndexDataName:
                    return typeof(bool);
                case SuppressScaleLayoutName:
                    return typeof(bool);
                case PlotAreaMarginName:
                    return typeof (SMThickness);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // RenderMode, PreferIndexData and SuppressScaleLayout take their defaults from their
            // symbols; all other names, PlotAreaMargin among them, are resolved by the base.
            switch (identifier.Name)
            {
                case RenderModeName:
                    return RenderModeSymbol.GetDefaultValue(GetType());
                case PreferIndexDataName:
                    return PreferIndexDataSymbol.GetDefaultValue(GetType());
                case SuppressScaleLayoutName:
                    return SuppressScaleLayoutSymbol.GetDefaultValue(GetType());
                default:
                    return base.DefaultValue(identifier);
            }
        }


        #region Polymophic Creation
        /// <summary>
        /// Virtual so a derived graph can supply its own plot type. InitializeNewModel casts the
        /// result to CartesianPlotModel.
        /// </summary>
        public virtual RenderablePlotModel CreatePlot(IElementCreateInfo info)
        {
            return CartesianPlotModel.Create(info);
        }

        /// <summary>
        /// Virtual factory for cursors, which a derived graph can override.
        /// </summary>
        public virtual CursorModel CreateCursor(IElementCreateInfo info)
        {
            return CursorModel.Create(info);
        }
        #endregion Polymophic Creation


        public void AssignAxisUniqueName(CartesianAxisModel axis)
        {
            // The axis is left out of the existing labels, so its own current label does not count
            // as a clash with itself.
            var existingAxisNames = from a in Axes.Except(axis.ToEnumerable())
                                    select a.Label;
            // The base label follows the axis orientation: horizontal axes get the default
            // horizontal label, and any other orientation gets the vertical one.
            var baseName = axis.Orientation == SMOrientation.Horizontal ?
                LocalizedStrings.GraphDefault_HorizontalAxisLabel :
                LocalizedStrings.GraphDefault_VerticalAxisLabel;
            var uniqueName = _axisNameProvider.GetName(baseName, existingAxisNames);
            axis.Label = uniqueName;
        }

        public void AssignCursorUniqueName(CursorModel cursor)
        {
            // The cursor is left out of the existing labels, so renaming a cursor that is already
            // in the collection does not count its own label.
            var existingCursorNames = from c in Cursors.Except(cursor.ToEnumerable())
                                      select c.Label;
            var baseName = LocalizedStrings.GraphDefault_CursorName;
            // Every cursor starts from the same default cursor name; the provider makes it unique
            // against the other cursors' labels.
            var uniqueName = _cursorNameProvider.GetName(baseName, existingCursorNames);
            cursor.Label = uniqueName;
        }

        /// <summary>
        /// Generates the HTML and JSON representation of the graph.
        /// </summary>
        protected class CartesianGraphHtmlGenerator : GraphBaseModel.GraphBaseHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind
            {
                // The model kind written into the JSON representation.
                get { return "niCartesianGraph"; }
            }

            /// <inheritdoc />
            public override string HtmlElementName
            {
                // The custom element tag used for this graph in the HTML output.
                get { return "ni-cartesian-graph"; }
            }

            /// <inheritdoc />
            public override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                // PlotAreaMargin is serialized here under the hyphenated HTML attribute name; all
                // other properties go to the base generator.
                if (propertyName == PlotAreaMarginName)
                {
                    context.AttributeName = "plot-area-margin";
                    context.AttributeValue = ControlsJsonDataTypeSerializer.SerializePlotAreaMargin((SMThickness)propertyExpression.CurrentValue);
                    return true;
                }
                return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
            }

            /// <inheritdoc />
            public override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                // The JSON form uses the same serializer as the HTML form, but under the camelCase
                // name "plotAreaMargin".
                if (propertyName == PlotAreaMarginName)
                {
                    context.AttributeName = "plotAreaMargin";
                    context.AttributeValue = ControlsJsonDataTypeSerializer.SerializePlotAreaMargin((SMThickness)propertyExpression.CurrentValue);
                    return true;
                }
                return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }
        }

        /// <summary>
        /// Generates the XAML representation of the graph.
        /// </summary>
        protected class GraphXamlHelper : GraphBaseModel.GraphBaseXamlHelper
        {
            /// <summary>
            /// Together these two names produce a StaticResource element with a ResourceKey
            /// attribute, which is used to refer to each axis defined as a local resource.
            /// </summary>
            private static readonly NameWithNamespace _staticResourceNamespace = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            private static readonly NameWithNamespace _resourceKeyNamespace = new NameWithNamespace("ResourceKey", string.Empty);

            /// <summary>
            /// The same collection instance is attached to the graph's Axes property, so axes added
            /// after the first one still show up in that property.
            /// </summary>
            private readonly ICollection<TypelessXamlElement> _axes = new Collection<TypelessXamlElement>();
            private readonly ICollection<TypelessXamlElement> _plots = new Collection<TypelessXamlElement>();

            /// <inheritdoc />
            public override Type ControlType
            {
                // XAML for this model is generated for the Graph control type.
                get { return typeof(Graph); }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                string name = propertyName.Name;
                // The four graph-level properties use the default attribute name instead of the
                // base graph mapping.
                if (name == RenderModeName || name == PreferIndexDataName || name == PlotAreaMarginName || name == SuppressScaleLayoutName)
                {
                    return DefaultAttributeName(propertyName);
                }
                return base.AttributeName(model, propertyName);
            }

            /// <inheritdoc />
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Each axis is written once as a keyed local resource named "axis" plus its
                // identifier. The graph's Axes property then gets a StaticResource reference to
                // it, so an axis with identifier 3 is referenced as "axis3".
                if (component is CartesianAxisModel)
                {
                    TypelessXamlElement axisXaml = NationalInstruments.SourceModel.XamlGenerationHelper.GenerateXamlForModel(component, context);
                    string resourceKey = "axis" + component.Identifier;
                    context.LocalResourceHelper.AddKeyedResource(resourceKey, axisXaml);
                    var staticResource = new TypelessXamlElement(_staticResourceNamespace);
                    staticResource.AttributePropertyValues.Add(_resourceKeyNamespace, resourceKey);
                    _axes.Add(staticResource);
                    var axesName = new NameWithNamespace(AxesName, uiElement.ParsedType.Namespace);
                    // The Axes property is added only on the first axis. Later axes go straight
                    // into the shared _axes collection that the property already holds.
                    if (!uiElement.ElementPropertyValues.ContainsKey(axesName))
                    {
                        uiElement.ElementPropertyValues.Add(axesName, _axes);
                    }
                }
                else if (component is CartesianPlotModel)
                {
                    TypelessXamlElement plotXaml = NationalInstruments.SourceModel.XamlGenerationHelper.GenerateXamlForModel(component, context);
                    // Plots are added to the graph's "Plots" property, with _plots collecting them
                    // across calls.
                    XamlGenerationExtensions.AddSimpleComponent(uiElement, plotXaml, "Plots", _plots);
                }
                else
                {
                    base.VisitComponent(model, component, uiElement, context);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                NameWithNamespace attributeName = AttributeName(model, propertySymbol);
                switch (propertySymbol.Name)
                {
                    case RenderModeName:
                    case PreferIndexDataName:
                        // RenderMode and PreferIndexData are written as their raw current values.
                        uiElement.AttributePropertyValues.Add(attributeName, propertyValue.CurrentValue);
                        return;
                    case PlotAreaMarginName:
                        var converter = new ThicknessConverter();
                        // The SMThickness is cast explicitly to a WPF Thickness, so that
                        // ThicknessConverter can format it as an invariant, comma-separated
                        // string.
                        Thickness thickness = (Thickness)(SMThickness)propertyValue.CurrentValue;
                        string value = converter.ConvertToInvariantString(thickness);
                        uiElement.AttributePropertyValues.Add(attributeName, value);
                        return;
                    case SuppressScaleLayoutName:
                        // SuppressScaleLayout produces no XAML attribute and is not passed to the
                        // base.
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // After the base data, each axis's high and low limits, when present, are added as
                // children of the graph. The high limit is added before the low limit, in axis
                // order.
                base.GenerateAdditionalData(model, uiElement, context);
                ((CartesianGraphModel)model).Axes.ForEach(axis =>
                {
                    if (axis.HighLimit != null)
                    {
                        TypelessXamlElement highLimitXaml = NationalInstruments.SourceModel.XamlGenerationHelper.GenerateXamlForModel(axis.HighLimit, context);
                        XamlGenerationExtensions.AddSimpleComponent(uiElement, highLimitXaml, "Children", Children);
                    }
                    if (axis.LowLimit != null)
                    {
                        TypelessXamlElement lowLimitXaml = NationalInstruments.SourceModel.XamlGenerationHelper.GenerateXamlForModel(axis.LowLimit, context);
                        XamlGenerationExtensions.AddSimpleComponent(uiElement, lowLimitXaml, "Children", Children);
                    }
                });
            }

            /// <inheritdoc />
            protected override void GenerateActiveGraphElementProperties(GraphBaseModel model, TypelessXamlElement xaml)
            {
                // The active plot, cursor and scale indices are written as RuntimeAttached
                // attached properties, in the XML namespace of the RuntimeAttachedProperties type.
                base.GenerateActiveGraphElementProperties(model, xaml);
                var graphModel = (CartesianGraphModel)model;
                string runtimeNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(RuntimeAttachedProperties));
                xaml.AttributePropertyValues.Add(new NameWithNamespace("RuntimeAttachedProperties.ActivePlot", runtimeNamespace), graphModel.ActivePlot);
                xaml.AttributePropertyValues.Add(new NameWithNamespace("RuntimeAttachedProperties.ActiveCursor", runtimeNamespace), graphModel.ActiveCursor);
                xaml.AttributePropertyValues.Add(new NameWithNamespace("RuntimeAttachedProperties.ActiveXScale", runtimeNamespace), graphModel.ActiveXScale);
                xaml.AttributePropertyValues.Add(new NameWithNamespace("RuntimeAttachedProperties.ActiveYScale", runtimeNamespace), graphModel.ActiveYScale);
            }
        }
    }
}
