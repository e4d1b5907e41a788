/*
 * Adds three localizable strings to UDR content: a help description, a long name and a short name.
 * Each is exposed as a property symbol, kept in a field and recorded in transactions when it
 * changes. GetName and ContextHelp read the values through ElementLocalizationHelpers, and GetName
 * falls back to the UDR identifier. QueryService hands out one shared localizable content service
 * keyed by that identifier.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    public abstract class UdrLocalizedContent : UdrContent
    {
        /// <summary>
        /// One static instance serves every element. Its lambda casts the element it is given to
        /// UdrLocalizedContent and reads its UdrIdentifier, so it works only for elements of this
        /// type.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService =
            new ElementLocalizableContentService((e) => ((UdrLocalizedContent)e).UdrIdentifier);

        /// <summary>
        /// Static property symbol for the HelpDescription property.
        /// </summary>
        public static readonly PropertySymbol HelpDescriptionPropertySymbol = ExposeStaticProperty<UdrLocalizedContent>(
            nameof(HelpDescription),
            obj => obj.HelpDescription,
            (obj, value) => obj.HelpDescription = (string)value,
            PropertySerializers.StringSerializer,
            null,
            typeof(string),
            PropertySymbolAttributes.Unlocalized,
            UdrLocalizedStrings.HelpDescription);

        /// <summary>
        /// Static property symbol for the LongName property.
        /// </summary>
        public static readonly PropertySymbol LongNamePropertySymbol = ExposeStaticProperty<UdrLocalizedContent>(
            nameof(LongName),
            obj => obj.LongName,
            (obj, value) => obj.LongName = (string)value,
            PropertySerializers.StringSerializer,
            null,
            typeof(string),
            PropertySymbolAttributes.Unlocalized,
            UdrLocalizedStrings.LongName);

        /// <summary>
        /// Static property symbol for the ShortName property.
        /// </summary>
        public static readonly PropertySymbol ShortNamePropertySymbol = ExposeStaticProperty<UdrLocalizedContent>(
            nameof(ShortName),
            obj => obj.ShortName,
            (obj, value) => obj.ShortName = (string)value,
            PropertySerializers.StringSerializer,
            null,
            typeof(string),
            PropertySymbolAttributes.Unlocalized,
            UdrLocalizedStrings.ShortName);

        /// <summary>
        /// All three start null, matching the null defaults of their property symbols.
        /// </summary>
        private string _helpDescription;
        private string _longName;
        private string _shortName;

        public string HelpDescription
        {
            get => _helpDescription;
            set
            {
                // Unlike UdrIdentifier, these changes carry the Visual hint rather than Semantic,
                // so the semantic check in UdrClassCache.IsDataTypeChange does not match them.
                if (_helpDescription != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(HelpDescription), _helpDescription, value,
                        (v, _) => _helpDescription = v, TransactionHints.Visual);
                    _helpDescription = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Long Name for the element.
        /// </summary>
        public string LongName
        {
            get => _longName;
            set
            {
                if (_longName != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(LongName), _longName, value,
                        (v, _) => _longName = v, TransactionHints.Visual);
                    _longName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Short Name for the element.
        /// </summary>
        public string ShortName
        {
            get => _shortName;
            set
            {
                if (_shortName != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ShortName), _shortName, value,
                        (v, _) => _shortName = v, TransactionHints.Visual);
                    _shortName = value;
                }
            }
        }

        /// <summary>
        /// Picks the localized short name or long name according to the format, and any other
        /// format leaves fieldName null. A null or empty result falls back to UdrIdentifier; for
        /// example, the ShortName format with no short name returns the identifier.
        /// </summary>
        public string GetName(FieldNameFormat fieldNameFormat)
        {
            string fieldName = null;
            switch (fieldNameFormat)
            {
                case FieldNameFormat.ShortName:
                    fieldName = (string)ElementLocalizationHelpers.GetLocalizedValue(this, ShortNamePropertySymbol, ShortName);
                    break;
                case FieldNameFormat.LongName:
                    fieldName = (string)ElementLocalizationHelpers.GetLocalizedValue(this, LongNamePropertySymbol, LongName);
                    break;
            }

            if (string.IsNullOrEmpty(fieldName))
            {
                return UdrIdentifier;
            }
            return fieldName;
        }

        /// <summary>
        /// Read through the same helper as GetName but with no fallback to the identifier.
        /// </summary>
        public string ContextHelp => (string)ElementLocalizationHelpers.GetLocalizedValue(this, HelpDescriptionPropertySymbol, HelpDescription);

        // The localizable content service is exposed at element level, keyed by the UDR identifier,
        // since it cannot be exposed for the individual property symbols (HelpDescription, LongName and ShortName).
        public override QueryResult<T> QueryService<T>()
        {
            // Only an exact request for ILocalizableContentService gets the shared instance, and
            // every other service type is resolved by the base class.
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(_localizableContentService as T);
            }
            return base.QueryService<T>();
        }
    }
}
