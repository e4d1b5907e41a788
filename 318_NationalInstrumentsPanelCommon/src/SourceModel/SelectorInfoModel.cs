using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Base class for all SelectorInfos displayed in an enum, boolean, or text based panel controls.
    /// </summary>
    [StableApi]
    public abstract class SelectorInfoModel : UIModel, IXamlGeneratorProvider, IDataTypeReferenceOwner, ISelectorInfoControlModel, ISelectorInfoModel, IHtmlGeneratorProvider
    {
        private const string SelectorInfoName = "SelectorInfo";

        #region PropertySymbols

        /// <summary>
        /// IsEnabled defaults to true, so items are enabled unless turned off.
        /// </summary>
        public static readonly PropertySymbol IsEnabledSymbol = UIModel.ExposePropertySymbol<SelectorInfoModel>(nameof(IsEnabled), true);

        /// <summary>
        /// The override text is localizable and can be overridden like DisplayValue.
        /// </summary>
        public static readonly PropertySymbol DisplayValueOverrideSymbol =
            UIModel.ExposePropertySymbol<SelectorInfoModel>(nameof(DisplayValueOverride), string.Empty)
                .WithOverridableMetadata()
                .AsLocalizablePropertyExpression(typeof(SelectorInfoModel));

        /// <summary>
        /// DisplayValue is written to JSON as the string "displayValue".
        /// </summary>
        public static readonly PropertySymbol DisplayValueSymbol = UIModel.ExposePropertySymbol<SelectorInfoModel>(nameof(DisplayValue), string.Empty)
                .WithOverridableMetadata()
                .AsLocalizablePropertyExpression(typeof(SelectorInfoModel))
                .WithService<SelectorInfoModel>(new JsonPropertyGenerator("displayValue", JsonPropertySerializers.StringSerializer));

        /// <summary>
        /// Value is written to JSON as the string "value" whatever its runtime type.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = UIModel.ExposePropertySymbol<SelectorInfoModel>(nameof(Value), null)
                                                            .WithService<SelectorInfoModel>(new JsonPropertyGenerator("value", JsonPropertySerializers.StringSerializer));

        /// <summary>
        /// Gets the PropertySymbol that determines the ValueType property.
        /// In general setting this property should only be done by the SelectorControl.
        /// </summary>
        public static readonly PropertySymbol ValueTypeSymbol =
            UIModel.ExposePropertySymbol<SelectorInfoModel>(nameof(ValueType), SolvaNia.String)
                        .WithOverridableMetadata()
                        .WithDifferenceNotSupportedMetadata("This value is displayed via the ownering model's ValueType property");

        #endregion

        #region Names

        public const string IsEnabledName = "IsEnabled";
        public const string DisplayValueOverrideName = "DisplayValueOverride";
        public const string DisplayValueName = "DisplayValue";
        public const string ValueName = "Value";
        public const string ValueTypeName = "ValueType";

        #endregion

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(SelectorInfoName, "http://vendor.example/PanelCommon");

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                // Localizable content is served by a shared helper instead of by this instance.
                return new QueryResult<T>(ISelectorInfoModelHelpers.ISelectorInfoModelLocalizableContentService as T);
            }
            else if (typeof(T) == typeof(ISearchable))
            {
                // A searchable service is reused if one exists; otherwise a default one is
                // created. Either way, searching is turned off for items.
                var existingSearchableService = base.QueryService<ISearchable>().FirstOrDefault();

                if (existingSearchableService == null)
                {
                    existingSearchableService = new DefaultSearchableService(this);
                }

                existingSearchableService.Searchable = false;

                return new QueryResult<T>(existingSearchableService as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Gets or sets the value type.
        /// </summary>
        public ValriTor ValueType
        {
            get { return this.ImmediateValueOrDefault<ValriTor>(ValueTypeSymbol); }
            set { this.SetOrReplaceImmediateValue(ValueTypeSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the display value override.
        /// </summary>
        public object DisplayValueOverride
        {
            get { return this.ImmediateValueOrDefault<object>(DisplayValueOverrideSymbol); }
            set { this.SetOrReplaceImmediateValue(DisplayValueOverrideSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the display value.
        /// </summary>
        public object DisplayValue
        {
            get { return this.ImmediateValueOrDefault<object>(DisplayValueSymbol); }
            set { this.SetOrReplaceImmediateValue(DisplayValueSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the value that the selector returns when this SelectorInfo is selected.
        /// </summary>
        public object Value
        {
            get { return this.ImmediateValueOrDefault<object>(ValueSymbol); }
            set { this.SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        /// <summary>
        /// Gets or sets a flag that determines whether this particular selector info is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.ImmediateValueOrDefault<bool>(IsEnabledSymbol); }
            set { this.SetOrReplaceImmediateValue(IsEnabledSymbol, value); }
        }

        /// <summary>
        /// Gets whether or not this model should have a unique identifier.
        /// The SelectorInfo should not need one.
        /// </summary>
        protected override bool UsesUniqueIdentifier => false;

        /// <summary>
        /// Perform any necessary initialization to create a fresh model of this type.
        /// </summary>
        /// <param name="info">Information describing the context in which the model is created.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            PanelLabel.SetShouldGetLabel(this, false);
        }

        /// <summary>
        /// Creates a new IDocumentation implementation for this Element.
        /// </summary>
        /// <returns>An IDocumentation.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            var doc = new Documentation(base.CreateDocumentation());
            // Without a base name, DisplayValue is the name; otherwise it is appended, as "Name
            // (Item)". DisplayValue is cast to string, so a non-string value throws.
            doc.InstanceName = (doc.InstanceName == null) ? (string)DisplayValue :
                doc.InstanceName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", doc.InstanceName, (string)DisplayValue);
            return doc;
        }

        /// <inheritdoc/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case SelectorInfoModel.ValueTypeName:
                    return SolvaNia.String;
                case SelectorInfoModel.ValueName:
                    return string.Empty;
                case SelectorInfoModel.DisplayValueOverrideName:
                    return string.Empty;
                case SelectorInfoModel.DisplayValueName:
                    return string.Empty;
                case SelectorInfoModel.IsEnabledName:
                    return true;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case SelectorInfoModel.ValueTypeName:
                    return typeof(ValriTor);
                case SelectorInfoModel.ValueName:
                    // The runtime type of Value follows the current ValueType, so it changes when
                    // the owner converts the items.
                    return this.ValueType.ValriTorToRuntimeType();
                case SelectorInfoModel.DisplayValueOverrideName:
                    return typeof(string);
                case SelectorInfoModel.DisplayValueName:
                    return typeof(string);
                case SelectorInfoModel.IsEnabledName:
                    return typeof(bool);
                default:
                    // Unknown properties return null here instead of going to the base class.
                    return null;
            }
        }

        /// <summary>
        /// Gets the helper class for generating xaml for this Element.
        /// </summary>
        public virtual XamlGenerationHelper XamlGenerationHelper => new SelectorInfoXamlHelper();

        /// <inheritdoc/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The data type owned through any symbol is the single ValueType.
            ValueType = dataType;
        }

        /// <inheritdoc/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ValueType;
        }

        #region IHtmlGeneratorProvider Implementation
        /// <inheritdoc/>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new SelectorInfoHtmlGenerator();
        #endregion

        /// <summary>
        /// A class that contains SelectorInfo specific functions needed for the conversion of a .uiex file to a .xaml file.
        /// </summary>
        public class SelectorInfoXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Retrieves the name to be used for a given model's property.
            /// </summary>
            /// <param name="model">The model's whose property name is to be retrieved.</param>
            /// <param name="propertyName">The model property's PropertyName.</param>
            /// <returns>The name to be used for the specified property.</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                string name = propertyName.Name;
                if (name == DisplayValueOverrideName ||
                    name == DisplayValueName ||
                    name == ValueName ||
                    name == IsEnabledName)
                {
                    // These properties are written with their own default attribute names instead
                    // of the names the base class would give them.
                    return DefaultAttributeName(propertyName);
                }

                return base.AttributeName(model, propertyName);
            }

            /// <summary>
            /// Gets the CLR type of the control class to generate from the model.
            /// </summary>
            public override Type ControlType => typeof(SelectorInfo);

            /// <inheritdoc/>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var selectorModel = model as SelectorInfoModel;
                if (selectorModel != null)
                {
                    // Value is written as a child element typed with its runtime type so that the
                    // XAML keeps the numeric type.
                    if (propertySymbol.Name == ValueName)
                    {
                        TypelessXamlElement sub;

                        // The child element is added only once even if this property is visited
                        // again.
                        if (!uiElement.TryGetNamedElementValue(ValueName, out sub))
                        {
                            var valueType = selectorModel.ValueType.ValriTorToRuntimeType();
                            sub = new TypelessXamlElement(
                                new NameWithNamespace(valueType.Name,
                                                        valueType.GetXmlnsFromType())
                                );
                            sub.ContentObjects.Add(selectorModel.Value);
                            NameWithNamespace valueKey = new NameWithNamespace(SelectorInfoModel.ValueName, uiElement.ParsedType.Namespace);
                            uiElement.ElementPropertyValues.Add(valueKey, sub);
                        }
                    }
                    else
                    {
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                    }
                }
            }
        }

        /// <summary>
        /// The Html generator concrete class.
        /// </summary>
        protected class SelectorInfoHtmlGenerator : NationalInstruments.SourceModel.HtmlGenerator
        {
            /// <summary>
            /// Gets the Json model kind.
            /// </summary>
            public override string JsonModelKind => string.Empty;

            /// <summary>
            /// Gets the HTML element name.
            /// </summary>
            public override string HtmlElementName => string.Empty;

            /// <inheritdoc />
            protected override bool TryGenerateHtmlProperty(
                string propertyName,
                PropertyExpression propertyExpression,
                HtmlPropertyGenerationContext context)
            {
                // Every property reports success without writing anything, so items emit no HTML
                // of their own.
                return true;
            }

            /// <inheritdoc />
            protected override bool TryGenerateJsonProperty(
                string propertyName,
                PropertyExpression propertyExpression,
                JsonPropertyGenerationContext context)
            {
                // JSON output likewise is reported as handled without writing anything.
                return true;
            }
        }
    }
}
