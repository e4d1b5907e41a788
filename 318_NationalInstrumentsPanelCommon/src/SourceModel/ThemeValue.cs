using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A key value pair that can be displayed in a customizable way on UI components.
    /// </summary>
    public class ThemeValue : UIModel
    {
        /// <summary>
        /// The P-Data name for the ThemeValue
        /// </summary>
        public const string ThemeValueName = "ThemeValue";

        /// <summary>
        /// The P-Data name for the Key property of ThemeValue
        /// </summary>
        public const string KeyName = "Key";

        /// <summary>
        /// The P-Data name for the Value property of ThemeValue
        /// </summary>
        public const string ValueName = "Value";

        /// <summary>
        /// The key property symbol on the theme value, used to identify value in a theme map.
        /// </summary>
        public static readonly PropertySymbol KeySymbol =
            ExposePropertySymbol<ThemeValue>(KeyName, null);

        /// <summary>
        /// The value property symbol on the theme value, holding the value payload.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol =
            ExposePropertySymbol<ThemeValue>(ValueName, null);

        /// <summary>
        /// Holds view and control overrides owned by this theme value; created once in the
        /// constructor and exposed read-only, so callers change its contents rather than replace
        /// it.
        /// </summary>
        private readonly OwnerComponentSubsetCollection<UIModel> _componentValues;

        /// <summary>
        /// The XmlElement name of the model.
        /// </summary>
        public override XName XmlElementName => XName.Get(ThemeValueName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Constructor for ThemeValue
        /// </summary>
        public ThemeValue()
        {
            // The subset is bound to this instance as owner, so it has to be created here, where
            // the instance exists, rather than shared or assigned later.
            this._componentValues = new OwnerComponentSubsetCollection<UIModel>(this);
        }

        /// <summary>
        /// Key used with theming to find corresponding values on a map.
        /// </summary>
        public string Key
        {
            // Returns the default when no immediate value has been set, so a newly created entry
            // has no key until one is assigned.
            get => ImmediateValueOrDefault<string>(KeySymbol);
            set => SetOrReplaceImmediateValue(KeySymbol, value);
        }

        /// <summary>
        /// Value effectively used for valued properties on the bound model.
        /// </summary>
        public object Value
        {
            // The value is untyped, so any payload can be stored; callers must cast to the type
            // the bound property expects.
            get => ImmediateValueOrDefault<object>(ValueSymbol);
            set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }

        /// <summary>
        /// Subset used to hold View and Control overrides on top of generic theme value overrides.
        /// </summary>
        public OwnerComponentSubsetCollection<UIModel> ComponentValues
        {
            get => _componentValues;
        }

        /// <summary>
        /// Instantiates a new instance of ThemeValue
        /// </summary>
        /// <param name="info">Info used to create and populate the new ThemeValue</param>
        /// <returns>A new / pooled ThemeValue</returns>
        [XmlParserFactoryMethod(ThemeValueName, PlatformFrameworkNamespace.NamespaceName)]
        public static ThemeValue Create(IElementCreateInfo info)
        {
            // The factory is registered for the ThemeValue element in the platform framework
            // namespace; Initialize fills the new instance from the parsed element info.
            var themeValue = new ThemeValue();
            themeValue.Initialize(info);
            return themeValue;
        }

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Only Key and Value have a known type; any other symbol yields null.
            switch (identifier.Name)
            {
                case KeyName:
                    return typeof(string);
                case ValueName:
                    return typeof(object);
            }
            return null;
        }
    }
}
