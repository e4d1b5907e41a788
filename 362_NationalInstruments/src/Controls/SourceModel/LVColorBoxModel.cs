/*
 * Holds the settings of a color box as immediate property values: a brush packed into a uint and a
 * read-only flag, with defaults given by DefaultValue and types by GetPropertyType. Directionality
 * is not stored; it is read from IsReadOnly and written through it, so both stay in step and a
 * change to either raises a Directionality change. The nested XAML helper turns the model into an
 * LVColorBox element, writes any RecentBrushes as an array of brushes, and gives every
 * markup-extension Brush attribute a converter from brush to uint. LVColorBoxPropertyInfo makes
 * Brush the default bindable property and marks no property as non-bindable.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using Core = NationalInstruments.Core;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The model for LVColorBox. </summary>
    public class LVColorBoxModel : PanelControlModel, IConfigurationPaneControl, IDirectionalControl
    {
        /// <summary>
        /// The name of the <see cref="Brush"/> property.
        /// </summary>
        public static readonly string BrushName = Core.LocalizationHelpers.NotLocalized(nameof(Brush));

        /// <summary>
        /// The name of the <see cref="IsReadOnly"/> property.
        /// </summary>
        public static readonly string IsReadOnlyName = Core.LocalizationHelpers.NotLocalized(nameof(IsReadOnly));

        /// <summary>
        /// The symbol that identifies the <see cref="Brush"/> property.
        /// </summary>
        public static readonly PropertySymbol BrushSymbol = ExposePropertySymbol<LVColorBoxModel>(BrushName, false);

        /// <summary>
        /// The symbol that identifies the <see cref="IsReadOnly"/> property.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = ExposePropertySymbol<LVColorBoxModel>(IsReadOnlyName, false);

        /// <inheritdoc/>
        public uint Brush
        {
            // Falls back to DefaultValue when no immediate value is set, so an unset brush reads
            // as the constant returned there.
            get => ImmediateValueOrDefault<uint>(BrushSymbol);
            set => SetOrReplaceImmediateValue(BrushSymbol, value);
        }

        /// <inheritdoc/>
        public bool IsReadOnly
        {
            get => ImmediateValueOrDefault<bool>(IsReadOnlySymbol);
            set
            {
                // Directionality is derived from IsReadOnly, so it is read before the write and
                // compared after; setting the same value again enlists no Directionality change.
                var original = Directionality;
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);
                if (original != Directionality)
                {
                    // Without this, listeners of Directionality would never hear of the change,
                    // because that property has no stored value of its own that could raise one.
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LVColorBoxModel" /> class.
        /// </summary>
        protected LVColorBoxModel()
        {
            // These values are from color box's design information. They are set manually for a better initial behavior to support it to be dropped from palette and how the box should look. Thise are not about how small the box can be.
            MinWidth = 44;
            MinHeight = 24;
        }

        /// <summary>
        /// An XML name for this model element.
        /// </summary>
        public override XName XmlElementName => XName.Get(Core.LocalizationHelpers.NotLocalized("LVColorBox"), FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets a new instance of <see cref="LVColorBoxModel"/>.
        /// </summary>
        [XmlParserFactoryMethod("LVColorBox", FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static LVColorBoxModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so this factory is the way in, and the XML parser
            // finds it through the attribute; Init has to run before the model is used.
            var lvColorBoxModel = new LVColorBoxModel();
            lvColorBoxModel.Init(info);
            return lvColorBoxModel;
        }

        /// <summary>
        /// The default value of <paramref name="identifier"/>.
        /// </summary>
        /// <param name="identifier">Property symbol corresponding to the default value.</param>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // Properties are matched by name. The constant carries the u suffix so it boxes as a
            // uint, which is the type GetPropertyType reports for Brush.
            if (identifier.Name == BrushName)
            {
                return 0xFF000000u;
            }
            else if (identifier.Name == IsReadOnlyName)
            {
                return false;
            }
            // Any other property, including MinWidth and MinHeight, gets the inherited default.
            return base.DefaultValue(identifier);
        }

        /// <inheritdoc/>
        public override IEnumerable<PartInformation> ControlDesignParts =>
            new[]
            {
                new PartInformation(CommonRenderProperties.BackgroundImageProperty, Controls.LabVIEW.Design.Resources.LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                new PartInformation(LVColorBoxRenderProperties.DropDownButtonBackgroundImageProperty, Controls.LabVIEW.Design.Resources.LocalizedStrings.LVColorBoxRenderProperties_DropDownButtonBackgroundImageName),
                new PartInformation(LVColorBoxRenderProperties.DropDownPopupBackgroundImageProperty, Controls.LabVIEW.Design.Resources.LocalizedStrings.LVColorBoxRenderProperties_DropDownPopupBackgroundImageName),
                new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, Controls.LabVIEW.Design.Resources.LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.UseEmptyVisualFallback | PartBehaviors.Required),
            };

        /// <inheritdoc/>
        public Directionality Directionality
        {
            // The model is an Indicator exactly when it is read-only. The setter writes
            // IsReadOnly, so that setter raises the Directionality change.
            get => IsReadOnly ? Directionality.Indicator : Directionality.Control;
            set
            {
                switch (value)
                {
                    case Directionality.Control:
                        IsReadOnly = false;
                        break;
                    case Directionality.Indicator:
                        IsReadOnly = true;
                        break;
                    // Any value other than Control or Indicator throws NotSupportedException and
                    // leaves IsReadOnly as it was.
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => new LVColorBoxXamlHelper();

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Symbols are compared by reference against the static instances, whereas DefaultValue
            // compares by name.
            if (ReferenceEquals(identifier, BrushSymbol))
            {
                return typeof(uint);
            }
            if (ReferenceEquals(identifier, IsReadOnlySymbol))
            {
                return typeof(bool);
            }
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc/>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // Adds a value-changed event on top of the inherited events instead of replacing them.
            var events = base.SetupDiagramEvents();
            events.Add(new ValueChangedDiagramEvent((VisualModel)this));
            return events;
        }

        /// <summary>
        /// Brush History
        /// </summary>
        public IEnumerable<Core.SMBrush> RecentBrushes { get; set; }

        /// <inheritdoc />
        private class LVColorBoxXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// The type of the control.
            /// </summary>
            public override Type ControlType => typeof(LVColorBox);

            /// <inheritdoc/>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // Both properties skip the inherited attribute mapping and use the default name
                // derived from the symbol. TryAddConverterToBindingExpression relies on this to
                // find the Brush attribute.
                if (propertyName.Name == BrushName || propertyName.Name == IsReadOnlyName)
                {
                    return DefaultAttributeName(propertyName);
                }
                return base.AttributeName(model, propertyName);
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The cast assumes the helper only ever receives an LVColorBoxModel. A null or
                // empty history writes nothing, and the base call below still runs.
                var recentBrushes = ((LVColorBoxModel)model).RecentBrushes;
                if (recentBrushes != null && recentBrushes.Any())
                {
                    // Create and add LabVIEW recent colors
                    var name = new NameWithNamespace(Core.BrushHistoryHelper.RecentBrushesName, Core.ReflectionHelpers.GetXmlnsFromType(typeof(Core.BrushHistoryHelper)));
                    // The brushes are gathered in an x:Array element whose Type attribute is set
                    // to wpf:Brush.
                    var value = new TypelessXamlElement(new NameWithNamespace(Core.LocalizationHelpers.NotLocalized("Array"), "http://schemas.microsoft.com/winfx/2006/xaml"));
                    value.AttributePropertyValues.Add(new NameWithNamespace(Core.LocalizationHelpers.NotLocalized("Type"), Core.LocalizationHelpers.NotLocalized(string.Empty)), Core.LocalizationHelpers.NotLocalized("wpf:Brush"));
                    // Each item is tested for both forms. A solid brush becomes a SolidColorBrush
                    // element carrying its Color, and a gradient brush is generated by
                    // ValueExpression. An item that matches neither is skipped, and one that
                    // matches both adds two entries.
                    recentBrushes.ForEach(item =>
                    {
                        if (item.AsBrush is SolidColorBrush solidBrush)
                        {
                            var solidColorBrushXamlElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(SolidColorBrush));
                            solidColorBrushXamlElement.AttributePropertyValues.Add(new NameWithNamespace(Core.LocalizationHelpers.NotLocalized("Color"), solidColorBrushXamlElement.ParsedType.Namespace), solidBrush.Color);
                            value.ContentObjects.Add(solidColorBrushXamlElement);
                        }
                        if (item is Core.ISMGradientBrush gradientBrush)
                        {
                            var gradientBrushElement = ValueExpression.GenerateISMGradientBrush(gradientBrush);
                            value.ContentObjects.Add(gradientBrushElement);
                        }
                    });
                    // When the type yields no XML namespace, the property is named in the
                    // namespace of the control's own element.
                    if (String.IsNullOrEmpty(name.Namespace))
                    {
                        name = new NameWithNamespace(name.Name, uiElement.ParsedType.Namespace);
                    }
                    // Written as an element property because an array of brushes cannot be written
                    // as an attribute string.
                    uiElement.ElementPropertyValues.Add(name, value);
                }
                base.GenerateAdditionalData(model, uiElement, context);
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The base call goes first so that the Brush attribute already exists when the
                // converter is attached.
                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                if (propertySymbol.Name == BrushName)
                {
                    TryAddConverterToBindingExpression(model, uiElement, context);
                }
            }

            /// <inheritdoc />
            public override void OnAddingToDataTemplate(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
            {
                base.OnAddingToDataTemplate(model, xaml, context);
                // Brush bindings inside data templates get the same converter as bindings on the
                // control itself.
                TryAddConverterToBindingExpression(model, xaml, context);
            }

            private void TryAddConverterToBindingExpression(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
            {
                // Only a markup extension, such as a binding, gets a converter. A literal brush
                // value, or any attribute that is not a markup extension, is left unchanged.
                var brushAttribute = xaml.AttributePropertyValues[AttributeName(model, BrushSymbol)] as MarkupExtension;
                if (brushAttribute != null)
                {
                    // Name of the static resource for the conversion to unit32
                    var ConvertResourceName = context.ResourceHelper.AddKeyedResource(typeof(BrushToUInt32Converter));
                    // Builds a StaticResource extension whose single property is the key of the
                    // converter resource, added with no value so that only the key is written.
                    MarkupExtension extension = new MarkupExtension { Name = new NameWithNamespace(Core.LocalizationHelpers.NotLocalized("StaticResource"), Core.LocalizationHelpers.NotLocalized("http://schemas.microsoft.com/winfx/2006/xaml/presentation")) };
                    extension.Properties.Add(new NameWithNamespace(ConvertResourceName, Core.LocalizationHelpers.NotLocalized(string.Empty)), default(MarkupExtension));
                    // Assigning through the indexer replaces any Converter already on the binding
                    // rather than adding a second one.
                    brushAttribute.Properties["Converter"] = extension;
                }
            }
        }
    }

    /// <summary>
    /// LVColorBox's property information.
    /// </summary>
    [ExportModelPropertyInfo(typeof(LVColorBoxModel))]
    public class LVColorBoxPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Default property.
        /// </summary>
        public PropertySymbol DefaultBindableProperty => LVColorBoxModel.BrushSymbol;

        /// <summary>
        /// Non-bindable properties for LVColorBoxModel.
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties => Enumerable.Empty<PropertySymbol>();
    }
}
