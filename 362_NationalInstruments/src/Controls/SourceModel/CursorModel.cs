using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections;
using NationalInstruments.Core;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;
using Converters = NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Defines a source model for the Multiplot Cursor component.
    /// </summary>
    public partial class CursorModel : UIComponentModel, IXamlGenerable
    {
        #region Xaml Generation

        private class CursorXamlHelper : PanelControlXamlGenerationHelper
        {
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case AllowablePlotsName:
                        var visitPropertyNameWithNamespace = this.AttributeName(model, propertySymbol);
                        if (visitPropertyNameWithNamespace != null)
                        {
                            // Use plot indices
                            var graph = ((CursorModel)model).Owner as GraphBaseModel;

                            if (!(propertyValue.CurrentValue is ModelExpression[] plotsArray) || plotsArray.Length == 0)
                            {
                                // A missing or empty plot list becomes an include list with no
                                // indices, rather than leaving the attribute out.
                                new ValueExpression(PlotsToSearch.CreateInclude(Array.Empty<int>())).GenerateXaml(model, propertySymbol, uiElement, visitPropertyNameWithNamespace, context);
                            }
                            else
                            {
                                var plotIndex = 0;

                                // Maps each plot to its position in graph.Plots: plots A, B and C
                                // get 0, 1 and 2. ToDictionary runs the selectors in order, so the
                                // post-increment gives each plot its index. A plot listed twice in
                                // graph.Plots would make ToDictionary throw.
                                var plotIndexLookup = graph.Plots.ToDictionary(p => p, _ => plotIndex++);

                                // Allowable plots that are no longer in the graph map to -1 and
                                // are dropped, so only current plot positions reach the markup.
                                // The query is lazy and runs when CreateInclude consumes it.
                                var plotIndices = plotsArray
                                    .Select(
                                        modelExpression =>
                                        plotIndexLookup.TryGetValue((PlotBaseModel)modelExpression.Model, out var i)
                                            ? i
                                            : -1)
                                    .Where(i => i != -1);

                                // Plots are written by index, not by model reference, because the
                                // generated markup only knows the graph's plot order.
                                new ValueExpression(PlotsToSearch.CreateInclude(plotIndices)).GenerateXaml(model, propertySymbol, uiElement, visitPropertyNameWithNamespace, context);
                            }
                        }
                        break;
                    case TargetColorName:
                        var visitBrushPropertyNameWithNamespace = this.AttributeName(model, propertySymbol);
                        if (visitBrushPropertyNameWithNamespace != null)
                        {
                            SMSolidColorBrush smBrush = propertyValue.CurrentValue as SMSolidColorBrush;
                            // If the attribute name has no namespace, it takes the cursor
                            // element's namespace so the element property resolves against the
                            // cursor type.
                            if (string.IsNullOrEmpty(visitBrushPropertyNameWithNamespace.Namespace))
                                visitBrushPropertyNameWithNamespace = new NameWithNamespace(visitBrushPropertyNameWithNamespace.Name, uiElement.ParsedType.Namespace);

                            // If the color is transparent, just remove the propertyValue from the element, since null indicates transparent.
                            if (smBrush.Color == SMColors.Transparent)
                                uiElement.ElementPropertyValues.Add(visitBrushPropertyNameWithNamespace, null);
                            else
                                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        }
                        break;
                    case VerticalScaleName:
                        var vertScaleNameWithNamespace = this.AttributeName(model, propertySymbol);
                        // Attaching the axis CurrentValue to VerticalScale property explicitly
                        CartesianAxisModel scaleModel = (CartesianAxisModel)propertyValue.CurrentValue;
                        // The vertical scale becomes a static resource reference built from the
                        // axis identifier. An axis with Identifier 3 gives "{wpf:StaticResource
                        // axis3}", so the resource key must follow this same "axis" + Identifier
                        // form.
                        uiElement.AttributePropertyValues.Add(vertScaleNameWithNamespace, "{wpf:StaticResource axis" + scaleModel.Identifier + "}");
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case AllowablePlotsName:
                    case ForegroundName:
                    case CursorModel.CrosshairColorName:
                    case CursorModel.TargetColorName:
                    case VisibilityName:
                    case CursorModel.ValueVisibilityName:
                    case LabelName:
                    case LabelVisibilityName:
                    case CursorModel.HorizontalCrosshairLengthName:
                    case CursorModel.VerticalCrosshairLengthName:
                    case CursorModel.SnapToDataName:
                    case CursorModel.TargetShapeName:
                    case CursorModel.VerticalScaleName:
                    case CursorModel.SnapToWatchedPlotsOnlyName:
                        // These properties are written under their plain default attribute names
                        // instead of the base helper's names, so they match the cursor control's
                        // own properties.
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                var cursorModel = (CursorModel)model;
                
                // When the element has a value add it so the actual value is shown on the designer.
                if (cursorModel.Value != null)
                {
                    var valueBindingAttributeName = new NameWithNamespace(
                        "GraphContextMenuManager.CursorRuntimeValue",
                        "http://schemas.ni.com/controls/2009/xaml/presentation");

                    uiElement.AttributePropertyValues.Add(valueBindingAttributeName, cursorModel.Value);
                }

                var valuePresenterName = new NameWithNamespace("LVMultiPlotCursor.ValuePresenter", uiElement.ParsedType.Namespace);
                // An earlier visit may already have set the presenter. Adding it only when absent
                // keeps that value and avoids a duplicate-key error.
                if (!uiElement.ElementPropertyValues.ContainsKey(valuePresenterName))
                {
                    var valueFormatterTextBlock = GenerateValueFormatterGroup(cursorModel);
                    uiElement.ElementPropertyValues.Add(valuePresenterName, valueFormatterTextBlock);
                }

                var labelTemplateName = new NameWithNamespace("LVMultiPlotCursor.LabelTemplate", uiElement.ParsedType.Namespace);
                // The same rule applies here: a label template set earlier is kept.
                if (!uiElement.ElementPropertyValues.ContainsKey(labelTemplateName))
                {
                    // Generate the Label DataTemplate and add it as a property
                    var dataTemplate = CreateLabelDataTemplate(model);
                    // If no template could be built, the property is left out.
                    if (dataTemplate != null)
                        uiElement.ElementPropertyValues.Add(labelTemplateName, dataTemplate);
                }
            }

            private static TypelessXamlElement GenerateValueFormatterGroup(UIComponentModel modelWithFont)
            {
                TypelessXamlElement valueFormatterTextBlock = CreateTypelessElementForType(typeof(ValueFormatterGroup));
                valueFormatterTextBlock.AttributePropertyValues.Add(
                    new NameWithNamespace(nameof(ValueFormatterGroup.DefaultFormatter), string.Empty),
                    new GeneralValueFormatter { ShortFormat = "F2" }.ToString());
                // The value text uses the cursor's content font, so it matches the cursor's other
                // text.
                AddFontAttributesToXaml(valueFormatterTextBlock, modelWithFont.ContentFont);
                return valueFormatterTextBlock;
            }

            public override bool HasSkins
            {
                // The cursor has no skins, so no skin markup is generated for it.
                get { return false; }
            }

            public override Type ControlType
            {
                get { return typeof(LVMultiPlotCursor); }
            }
        }

        /// <summary>
        /// Gets the helper that generates the XAML for the cursor.
        /// </summary>
        public virtual XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is created on each access. It holds no state between generations.
            get { return new CursorXamlHelper(); }
        }
        #endregion // End Xaml Generation

        /// <summary>
        /// Defines whether the cursors will snap to data points.
        /// </summary>
        public static readonly PropertySymbol SnapToDataSymbol = ExposePropertySymbol<CursorModel>(nameof(SnapToData), true);

        /// <summary>
        /// Gets or sets whether the cursors are attached to datapoints.
        /// </summary>
        public bool SnapToData
        {
            get { return ImmediateValueOrDefault<bool>(SnapToDataSymbol); }
            set { SetOrReplaceImmediateValue(SnapToDataSymbol, value); }
        }

        /// <summary>
        /// Identifies the <see cref="AllowablePlots"/> dependency property.
        /// </summary>
        public static readonly PropertySymbol AllowablePlotsSymbol = ExposePropertySymbol<CursorModel>(nameof(AllowablePlots), new PlotBaseModel[0], ModelListPropertySerializer.StaticInstance);

        /// <summary>
        /// Gets or sets a list of plots that the cursor can snap to.
        /// </summary>
        public ICollection<PlotBaseModel> AllowablePlots
        {
            get
            {
                var plotModels = this.GetPropertyExpression(AllowablePlotsSymbol)?.CurrentValue as ModelExpression[];
                // Each read builds a new list, so adding to or removing from the returned
                // collection does not change the model. Assign the property instead. Entries whose
                // model is not a PlotBaseModel come back as null.
                return (ICollection<PlotBaseModel>)plotModels?.Select(plotModelProperty => plotModelProperty.Model as PlotBaseModel).ToList() ?? new PlotBaseModel[0];
            }
            set
            {
                if (value != null && value.Count > 0)
                {
                    // Only the first plot decides the scale. Later plots with a different
                    // horizontal scale are stored as given.
                    if (value.First() is CartesianPlotModel firstPlotModel &&
                        !ReferenceEquals(HorizontalScale, firstPlotModel.HorizontalScale))
                    {
                        // The cursor adopts the first plot's horizontal scale before the new list
                        // is stored. The HorizontalScale setter filters the old AllowablePlots,
                        // which can assign AllowablePlots again. The list is written only after
                        // that, so line 222 always wins.
                        HorizontalScale = firstPlotModel.HorizontalScale;
                    }

                    var modelExpressions = value.Select(plotModel => new ModelExpression(plotModel)).ToArray();
                    SetOrReplaceImmediateValue(AllowablePlotsSymbol, modelExpressions);
                }
                else
                    SetOrReplaceImmediateValue(AllowablePlotsSymbol, null);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Foreground"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol ForegroundSymbol = ExposePropertySymbol<CursorModel>(nameof(Foreground),
            new SMSolidColorBrush(SMColors.Black), SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Gets or sets the foreground of the cursor.
        /// </summary>
        public SMSolidColorBrush Foreground
        {
            get { return ImmediateValueOrDefault<SMSolidColorBrush>(ForegroundSymbol); }
            set { SetOrReplaceImmediateValue(ForegroundSymbol, value); }
        }

        /// <summary>
        /// Identifies the <see cref="CrosshairColor"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol CrosshairColorSymbol = ExposePropertySymbol<CursorModel>(CrosshairColorName,
            new SMSolidColorBrush(SMColors.Black), SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Gets or sets the color of the lines in the cursor.
        /// </summary>
        public SMSolidColorBrush CrosshairColor
        {
            get { return ImmediateValueOrDefault<SMSolidColorBrush>(CrosshairColorSymbol); }
            set { SetOrReplaceImmediateValue(CrosshairColorSymbol, value); }
        }

        /// <summary>
        /// Identifies the <see cref="TargetColor"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol TargetColorSymbol = ExposePropertySymbol<CursorModel>(TargetColorName,
            new SMSolidColorBrush(SMColors.Transparent), SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Gets or sets the color of the cursor target.
        /// </summary>
        public SMSolidColorBrush TargetColor
        {
            get { return ImmediateValueOrDefault<SMSolidColorBrush>(TargetColorSymbol); }
            set { SetOrReplaceImmediateValue(TargetColorSymbol, value); }
        }
        /// <summary>
        /// Identifies the <see cref="ValueVisibility"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol ValueVisibilitySymbol = ExposePropertySymbol<CursorModel>(ValueVisibilityName, SMVisibility.Visible);

        /// <summary>
        /// Gets or sets the visibility of the value that appears next to the cursor.
        /// </summary>
        public SMVisibility ValueVisibility
        {
            get { return ImmediateValueOrDefault<SMVisibility>(ValueVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(ValueVisibilitySymbol, value); }
        }

        /// <summary>
        /// Identifies the <see cref="HorizontalCrosshairLength"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol HorizontalCrosshairLengthSymbol = ExposePropertySymbol<CursorModel>(HorizontalCrosshairLengthName, double.PositiveInfinity);

        /// <summary>
        /// Gets or sets the horizontal length of the cursor.
        /// </summary>
        public double HorizontalCrosshairLength
        {
            get { return ImmediateValueOrDefault<double>(HorizontalCrosshairLengthSymbol); }
            set { SetOrReplaceImmediateValue(HorizontalCrosshairLengthSymbol, value); }
        }

        /// <summary>
        /// Identifies the <see cref="VerticalCrosshairLength"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol VerticalCrosshairLengthSymbol = ExposePropertySymbol<CursorModel>(VerticalCrosshairLengthName, double.PositiveInfinity);

        /// <summary>
        /// Gets or sets the vertical length of the cursor.
        /// </summary>
        public double VerticalCrosshairLength
        {
            get { return ImmediateValueOrDefault<double>(VerticalCrosshairLengthSymbol); }
            set { SetOrReplaceImmediateValue(VerticalCrosshairLengthSymbol, value); }
        }

        /// <summary>
        /// Identifies the <see cref="TargetShape"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol TargetShapeSymbol = ExposePropertySymbol<CursorModel>(TargetShapeName, PointShape.Ellipse);

        /// <summary>
        /// Gets or sets the target shape of the cursor.
        /// </summary>
        public PointShape TargetShape
        {
            get { return ImmediateValueOrDefault<PointShape>(TargetShapeSymbol); }
            set { SetOrReplaceImmediateValue(TargetShapeSymbol, value); }
        }


        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<CursorModel>(ValueName, (string)null);

        /// <summary>
        /// Gets or sets the value of cursor.
        /// </summary>
        public string Value
        {
            get { return ImmediateValueOrDefault<string>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        /// <summary>
        /// Identifies the <see cref="HorizontalScale"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol HorizontalScaleSymbol = ExposePropertySymbol<CursorModel>(HorizontalScaleName, (CartesianAxisModel)null);

        /// <summary>
        /// Identifies the <see cref="VerticalScale"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol VerticalScaleSymbol = ExposePropertySymbol<CursorModel>(VerticalScaleName, (CartesianAxisModel)null);

        /// <summary>
        /// Identifies the <see cref="Fill"/> dependency property name.
        /// </summary>
        public static readonly PropertySymbol FillSymbol = ExposePropertySymbol<CursorModel>(FillName, false);

        /// <summary>
        /// Gets or sets a value indicating whether a rectangular cursor should be filled.
        /// </summary>
        public bool Fill
        {
            get { return ImmediateValueOrDefault<bool>(FillSymbol); }
            set { SetOrReplaceImmediateValue(FillSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal scale of the cursor
        /// </summary>
        public CartesianAxisModel HorizontalScale
        {
            get { return GetScale(SMOrientation.Horizontal); }
            set
            {
                // Assigning the same axis instance again does nothing and leaves the allowable
                // plots untouched.
                if (!ReferenceEquals(HorizontalScale, value))
                {
                    // If allowable plots are set then remove ones that are inconsistent with the new scale
                    var allowablePlots = AllowablePlots;
                    if (allowablePlots != null && allowablePlots.Count > 0)
                    {
                        // Plots that are not Cartesian have no horizontal scale and are always
                        // kept. Cartesian plots stay only if they use the new scale.
                        var filteredAllowablePlots = allowablePlots.Where(p =>
                            !(p is CartesianPlotModel plotModel) || plotModel.HorizontalScale == value);

                        // The list is reassigned only when something was removed, so an unchanged
                        // list causes no extra property change.
                        if (!allowablePlots.SequenceEqual(filteredAllowablePlots))
                            AllowablePlots = filteredAllowablePlots.ToArray();
                    }

                    // The scale is stored after the plot list is filtered, so the filter compares
                    // against the new value while HorizontalScale still returns the old one.
                    SetScale(SMOrientation.Horizontal, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the vertical scale of the cursor
        /// </summary>
        public CartesianAxisModel VerticalScale
        {
            get { return GetScale(SMOrientation.Vertical); }
            set
            {
                // Unlike the horizontal scale, changing the vertical scale does not filter the
                // allowable plots.
                if (!ReferenceEquals(VerticalScale, value))
                {
                    SetScale(SMOrientation.Vertical, value);
                }
            }
        }

        /// <summary>
        /// Identifies the <see cref="IsCollapsed"/> property.
        /// </summary>
        public static readonly PropertySymbol IsCollapsedSymbol = ExposePropertySymbol<CursorModel>(nameof(IsCollapsed), true);

        /// <summary>
        /// Gets or sets the whether the symbol panel is collapsed in the editor
        /// </summary>
        public bool IsCollapsed
        {
            get { return ImmediateValueOrDefault<bool>(IsCollapsedSymbol); }
            set { SetOrReplaceImmediateValue(IsCollapsedSymbol, value); }
        }

        /// <summary>
        /// Identifies the <see cref="SnapToWatchedPlotsOnly"/> property.
        /// </summary>
        public static readonly PropertySymbol SnapToWatchedPlotsOnlySymbol = ExposePropertySymbol<CursorModel>(nameof(SnapToWatchedPlotsOnly), false);

        /// <summary>
        /// Gets or sets whether the cursor can snap to unwatched plots
        /// </summary>
        public bool SnapToWatchedPlotsOnly
        {
            get { return ImmediateValueOrDefault<bool>(SnapToWatchedPlotsOnlySymbol); }
            set { SetOrReplaceImmediateValue(SnapToWatchedPlotsOnlySymbol, value); }
        }

        /// <summary>
        /// Represents whether the CursorModel can snap to plots that it's not watching
        /// </summary>
        public virtual bool CanSnapToWatchedPlots => true;

        private static readonly ElementLocalizableContentService _localizableContentService =
            new ElementLocalizableContentService(MakeDictionaryKeyName);

        /// <summary>
        /// Query for services implemented by this class.
        /// </summary>
        /// <typeparam name="T">Type of the service to be queried.</typeparam>
        /// <returns>Instance of the service queried for.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                // Every cursor shares one static localization service. Per-cursor keys come from
                // MakeDictionaryKeyName.
                return new QueryResult<T>(_localizableContentService as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Gets the scale for the specified orientation from the cursor.
        /// </summary>
        /// <param name="orientation">The orientation of the scale to get</param>
        public CartesianAxisModel GetScale(SMOrientation orientation)
        {
            return ModelValueOrDefault<CartesianAxisModel>(orientation == SMOrientation.Horizontal
                ? HorizontalScaleSymbol
                : VerticalScaleSymbol);
        }

        /// <summary>
        /// Attaches the cursor to a scale of the specified orientation.
        /// </summary>
        /// <param name="orientation">The orientation of the scale to attach to</param>
        /// <param name="scaleModel">The model of the scale to attach to</param>
        public void SetScale(SMOrientation orientation, CartesianAxisModel scaleModel)
        {
            SetModelValue(orientation == SMOrientation.Horizontal
                ? HorizontalScaleSymbol
                : VerticalScaleSymbol, scaleModel);
        }

        /// <summary>
        /// Converts a cross hair length to a cross hair style.
        /// </summary>
        /// <param name="verticalLength">Vertical length</param>
        /// <param name="horizontalLength">Horizontal length</param>
        /// <returns>The <see cref="CrosshairStyle"/> represent by the lengths.</returns>
        public static CrosshairStyle ConvertCrosshairLengthToCrosshairStyle(double verticalLength, double horizontalLength)
        {
            // A length counts as zero only when its magnitude is below double.Epsilon, and as
            // full-length only when it is positive infinity. For example, (0, +inf) gives
            // Horizontal, (+inf, 0) gives Vertical and (+inf, +inf) gives Both. Any finite nonzero
            // length, such as 10, or negative infinity gives NotDefined.
            if (Math.Abs(verticalLength) < double.Epsilon && Math.Abs(horizontalLength) < double.Epsilon)
            {
                return CrosshairStyle.None;
            }
            else if (Math.Abs(verticalLength) < double.Epsilon &&
                double.IsPositiveInfinity(horizontalLength))
            {
                return CrosshairStyle.Horizontal;
            }
            else if (double.IsPositiveInfinity(verticalLength) &&
                Math.Abs(horizontalLength) < double.Epsilon)
            {
                return CrosshairStyle.Vertical;
            }
            else if (double.IsPositiveInfinity(verticalLength) &&
                double.IsPositiveInfinity(horizontalLength))
            {
                return CrosshairStyle.Both;
            }
            else
            {
                return CrosshairStyle.NotDefined;
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            return new Documentation(base.CreateDocumentation())
            {
                Name = LocalizedStrings.CursorModel_Name,
                InstanceName = Label
            };
        }

        /// <summary>
        /// Initializes data that originates from the view's state, such as a plot's datastore or the axis scales
        /// that the plot is attached to.
        /// </summary>
        public void InitializeFromView(string label, IList value, bool snapToData, bool snapToWatchedPlots, SMVisibility visibility, SMVisibility labelVisibility, IGraphModel graphModel)
        {
            // A null label is stored as an empty string so the label property always holds text.
            Label = label ?? string.Empty;
            // The view's list of values is flattened to a string so it can be stored in Value and
            // shown in the designer.
            Value = Converters.CursorValueConverter.ListToString(value);
            SnapToData = snapToData;
            SnapToWatchedPlotsOnly = snapToWatchedPlots;
            Visibility = visibility;
            LabelVisibility = labelVisibility;

            // This runs after the other settings because assigning AllowablePlots can also change
            // HorizontalScale.
            PopulateAllowablePlots(graphModel);
        }

        /// <summary>
        /// Populates the plots that the cursor can attach to.
        /// </summary>
        /// <param name="graphModel">The graph to attach the cursor to.</param>
        private void PopulateAllowablePlots(IGraphModel graphModel)
        {
            if (graphModel != null && graphModel.Plots != null && graphModel.Plots.Count > 0)
            {
                // Only the graph's first plot is allowed at first. A graph with no plots, or a
                // null graph, gives an empty list.
                AllowablePlots = new[] { graphModel.Plots.First() };
            }
            else
            {
                AllowablePlots = new PlotBaseModel[] { };
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case SnapToDataName:
                    return typeof(bool);
                case ForegroundName:
                    return typeof(SMSolidColorBrush);
                case CrosshairColorName:
                    return typeof(SMSolidColorBrush);
                case TargetColorName:
                    return typeof(SMSolidColorBrush);
                case ValueVisibilityName:
                    return typeof(SMVisibility);
                case HorizontalCrosshairLengthName:
                    return typeof(double);
                case VerticalCrosshairLengthName:
                    return typeof(double);
                case TargetShapeName:
                    return typeof(PointShape);
                case ValueName:
                    return typeof(string);
                case FillName:
                    return typeof(bool);
                case IsCollapsedName:
                    return typeof(bool);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                // Cursor labels start collapsed, unlike the base default.
                case LabelVisibilityName:
                    return SMVisibility.Collapsed;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        public override bool CanDelete { get { return false; } }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // This element name and namespace must match the XmlParserFactoryMethod attribute on
            // Create, or saved cursors will not load back.
            get { return XName.Get(CursorName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// Factory for the XML parser.
        /// </summary>
        /// <param name="info">Model intialization data.</param>
        /// <returns>Newly created model.</returns>
        [XmlParserFactoryMethod(CursorName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static CursorModel Create(IElementCreateInfo info)
        {
            var cursorModel = new CursorModel();
            // Init fills the model from the parsed element, so properties are valid only after
            // this call.
            cursorModel.Init(info);
            return cursorModel;
        }

        private static string MakeDictionaryKeyName(Element element)
        {
            var localizableAxisModel = (CursorModel)element;
            // The localization key is the cursor's index among its owner's cursors, written with
            // the invariant culture. The third cursor gets "2", so reordering cursors changes
            // their keys. The owner must implement ICursorGraphModel or the cast throws.
            return ((ICursorGraphModel)element.Owner).Cursors.IndexOf(localizableAxisModel).ToString(CultureInfo.InvariantCulture);
        }
    }

    #region Property Names
    public partial class CursorModel
    {
        /// <summary>
        /// The name of cursor.
        /// </summary>
        public const string CursorName = "Cursor";

        /// <summary>
        /// The name of the snap to data property.
        /// </summary>
        public const string SnapToDataName = "SnapToData";

        /// <summary>
        /// The name of the foreground property.
        /// </summary>
        public const string ForegroundName = "Foreground";

        /// <summary>
        /// The name of the cross hair color property.
        /// </summary>
        public const string CrosshairColorName = "CrosshairBrush";

        /// <summary>
        /// The name of the target color property.
        /// </summary>
        public const string TargetColorName = "TargetBrush";

        /// <summary>
        /// The name of the cursor's label visibility property (the component's LabelVisibility, as the divisions models name it).
        /// </summary>
        public const string LabelVisibilityName = "LabelVisibility";

        /// <summary>
        /// The name of the value visibiltiy property.
        /// </summary>
        public const string ValueVisibilityName = "ValueVisibility";

        /// <summary>
        /// The name of the horizontal length property.
        /// </summary>
        public const string HorizontalCrosshairLengthName = "HorizontalCrosshairLength";

        /// <summary>
        /// The name of the vertical length property.
        /// </summary>
        public const string VerticalCrosshairLengthName = "VerticalCrosshairLength";

        /// <summary>
        /// The name of the target shape property.
        /// </summary>
        public const string TargetShapeName = "TargetShape";

        /// <summary>
        /// The name of the value property.
        /// </summary>
        public const string ValueName = "Value";

        /// <summary>
        /// The name of the horizontal scale property.
        /// </summary>
        public const string HorizontalScaleName = "HorizontalScale";

        /// <summary>
        /// The name of the vertical scale property.
        /// </summary>
        public const string VerticalScaleName = "VerticalScale";

        /// <summary>
        /// The name of the fill property.
        /// </summary>
        public const string FillName = "Fill";

        /// <summary>
        /// The name of the allowable plots property.
        /// </summary>
        public const string AllowablePlotsName = "AllowablePlots";

        /// <summary>
        /// The name of the snap to watched plots only property.
        /// </summary>
        public const string SnapToWatchedPlotsOnlyName = "SnapToWatchedPlotsOnly";

        /// <summary>
        /// The is collapsed name
        /// </summary>
        public const string IsCollapsedName = "IsCollapsed";
    }
    
    #endregion
} // namespace
