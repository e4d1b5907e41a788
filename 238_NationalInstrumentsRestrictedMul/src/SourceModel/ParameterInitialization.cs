namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
    using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// DataInitialization that initializes a list box with a list of valid values without
    /// creating and placing a control.
    /// </summary>
    public class ParameterInitialization : DataInitialization
    {
        #region private const

        /// <summary>
        /// The default domain "1", the default display value "1" and the initial domain value list
        /// {1} all describe the same single value, so a new element is consistent before any
        /// parsing.
        /// </summary>
        private const int DomainDefaultValue = 1;
        private const string ElementName = "ParameterInitialization";
        private const string DomainPropertyName = "Domain";
        private const string DisplayValueDefaultValue = "1";
        private const string ManualDataDefaultValue = "1";

        #endregion

        #region private fields

        /// <summary>
        /// This index always points into _domainValues, or is 0 when the list is empty.
        /// </summary>
        private int _displayValueIndex = 0;
        private readonly List<int> _domainValues;
        private readonly TransactedProperty<string> _domain;
        private readonly TransactedProperty<string> _displayValue;

        #endregion

        /// <summary>
        /// Creates a ParameterInitialization. This is used for serialization. To create an entire
        /// ParameterInitialization, pass in the existing element to <see cref="CreateParameterInitialization" />
        /// </summary>
        protected ParameterInitialization()
        {
            // The list is filled before _domain is created, so the domain callback never sees an
            // empty or stale list.
            _domainValues = new List<int> { DomainDefaultValue };
            ManualData.SetValueWithoutTransaction(ManualDataDefaultValue);
            // OnDomainChanged is registered here, so a change to the stored domain string
            // re-parses _domainValues.
            _domain = new TransactedProperty<string>(this, DomainPropertyName, DomainDefaultValue.ToString(CultureInfo.InvariantCulture), null, OnDomainChanged);
            _displayValue = new TransactedProperty<string>(this, SharedPropertyNames.ParameterDisplayValuePropertyName, DisplayValueDefaultValue);
        }

        /// <summary>
        /// Serialization interface for creating a ParameterInitialization.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info.</param>
        /// <returns>The created ParameterInitialization.</returns>
        [XmlParserFactoryMethod(ElementName, MultirateDiagram.Constants.DspDiagramDocument.Namespace)]
        public static ParameterInitialization CreateParameterInitialization(IElementCreateInfo elementCreateInfo)
        {
            var result = new ParameterInitialization();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// XML element name for ParameterInitialization, used for serialization.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, MultirateDiagram.Constants.DspDiagramDocument.Namespace);

        private void OnDomainChanged()
        {
            // Re-parsing keeps _domainValues and the display index in step with whatever Domain
            // now holds.
            ParseDomainAndUpdateAssociatedProperties(Domain);
        }

        private string ParseDomainAndUpdateAssociatedProperties(string newDomain)
        {
            var formattedDomain = ParseDomain(newDomain, DataType, _domainValues);
            // When the domain shrinks, the index is clamped to the last value. For example, domain
            // "1,2,4" with index 2 becomes "1,2" with index 1, and the display value becomes "2".
            // If the domain is empty, this passes -1 and the setter resets the index to 0 with
            // UnknownValue.
            DisplayValueIndex = Math.Min(DisplayValueIndex, _domainValues.Count - 1);
            return formattedDomain;
        }

        /// <summary>
        /// The parsed domain values.
        /// </summary>
        public IReadOnlyCollection<int> DomainValues => _domainValues;

        /// <summary>
        /// Gets or sets the valid values. The value is a comma separated list of valid values.
        /// </summary>
        public string Domain
        {
            get
            {
                return _domain.Value;
            }

            set
            {
                // Null, empty and unchanged values are ignored. The stored value is the
                // reformatted domain, not the raw input.
                if (value != _domain.Value && !string.IsNullOrEmpty(value))
                {
                    _domain.Value = ParseDomainAndUpdateAssociatedProperties(value);
                    // Reassigning Data runs it through RemoveInvalidDomainValues, so existing data
                    // is filtered against the new domain. This must happen after the parse has
                    // refreshed _domainValues.
                    Data = Data;

                    // If filtering left no data, the first domain value is used. This is skipped
                    // during loading because saved data is restored as-is.
                    if (!ParsingActive && string.IsNullOrEmpty(Data) && _domainValues.Any())
                    {
                        Data = _domainValues.First().ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the display value.
        /// </summary>
        public string DisplayValue
        {
            get
            {
                return _displayValue.Value;
            }

            set
            {
                _displayValue.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the index corresponding to the display value.
        /// THIS IS USED FOR XP DOCUMENTATION and should be hidden in the future.
        /// </summary>
        public int DisplayValueIndex
        {
            get
            {
                return _displayValueIndex;
            }

            set
            {
                // If neither the index nor the display value changes, nothing is rewritten. While
                // loading, only an index change rewrites it, so a saved display value read before
                // the domain is kept for OnParseComplete.
                var isEmpty = _domainValues.IsEmpty();
                var newIndex = isEmpty ? 0 : value.Coerce(0, _domainValues.Count - 1);
                // The value is written with CurrentCulture, matching the CurrentCulture read
                // in OnParseComplete.
                var newDisplayValue = isEmpty ? SharedConstants.UnknownValue : _domainValues[newIndex].ToString(CultureInfo.CurrentCulture);
                if (newIndex != _displayValueIndex || (!ParsingActive && newDisplayValue != _displayValue.Value))
                {
                    _displayValueIndex = newIndex;
                    _displayValue.Value = newDisplayValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets the data represented by this initialization.
        /// </summary>
        public override string Data
        {
            get
            {
                return base.Data;
            }

            set
            {
                // Every assignment is filtered, including assignments from the Domain setter.
                base.Data = RemoveInvalidDomainValues(value);
            }
        }

        /// <summary>
        /// Code to be run in this class once all data is parsed.
        /// </summary>
        protected override void OnParseComplete()
        {
            base.OnParseComplete();
            // During loading, data filtering was skipped and properties may arrive in any order,
            // so the domain values are rebuilt once everything is read.
            ParseDomain(Domain, DataType, _domainValues);
            // If the saved display value is not in the domain, IndexOf gives -1 and the setter
            // coerces it to 0.
            int displayNumber;
            var domainIndex = int.TryParse(_displayValue.Value, NumberStyles.Integer, CultureInfo.CurrentCulture, out displayNumber)
                ? _domainValues.IndexOf(displayNumber)
                : -1;
            DisplayValueIndex = domainIndex;
        }

        private static string ParseDomain(
            string domain,
            ValriTor dataType,
            IList<int> domainValues)
        {
            // If domainValues is null, no token is kept, so the result is an empty domain.
            if (domainValues != null)
            {
                domainValues.Clear();
            }

            var unformattedDomainValues = ParseCommaSeparatedData(domain).ToList();
            // For an array type, each token is checked against the element type.
            var elementType = dataType.GetElementTypeIfArrayUsingEphemeral();
            var formattedDomainValues = new List<string>();
            foreach (var domainValue in unformattedDomainValues)
            {
                string formattedValue;
                int numericValue;
                // Invalid tokens and repeated values are dropped, and the first occurrence wins.
                // For example, "3,1,3,x" yields {3, 1}.
                if (ParseDataToken(domainValue, elementType, out formattedValue, out numericValue) && domainValues != null && !domainValues.Contains(numericValue))
                {
                    formattedDomainValues.Add(formattedValue);
                    domainValues.Add(numericValue);
                }
            }

            return FormatDomain(formattedDomainValues);
        }

        /// <summary>
        /// Attempts to parse the given token with respect to the given data type.
        /// </summary>
        /// <param name="dataToken">The string data token that should be parsed</param>
        /// <param name="dataType">The ValriTor that may correspond to parsedValue</param>
        /// <param name="formattedValue">Parsed value formatted to a string.</param>
        /// <param name="numericValue">Parsed value coerced to an int. (Assuming it can be coerced.)</param>
        /// <returns>True if dataToken is valid with respect to dataType, otherwise false</returns>
        private static bool ParseDataToken(string dataToken, ValriTor dataType, out string formattedValue, out int numericValue)
        {
            // Tokens are parsed with CurrentCulture, so decimal separators follow the user's
            // locale.
            var parsedValue = DataTypeHelpers.ParseDataForType(dataToken, dataType, CultureInfo.CurrentCulture);
            if (parsedValue != null)
            {
                formattedValue = DataTypeHelpers.FormatObjectToString(parsedValue);
                numericValue = Convert.ToInt32(parsedValue, CultureInfo.CurrentCulture);
                return true;
            }

            formattedValue = string.Empty;
            numericValue = 0;
            return false;
        }

        /// <summary>
        /// Removes all entries of <paramref name="domain"/> that are not in <see cref="DomainValues"/>. This automatically formats the domain values
        /// to match the coerced numeric form (0.0 -> 0, 1.0 -> 1).
        /// </summary>
        /// <param name="domain">Comma seperated list of domain values.</param>
        /// <returns>The revised, formatted list of domain values.</returns>
        private string RemoveInvalidDomainValues(string domain)
        {
            // During loading the domain may not be read yet, so filtering now could drop valid
            // data.
            if (ParsingActive)
            {
                return domain;
            }

            var domainValues = ParseCommaSeparatedData(domain).ToList();

            // Walking backwards means RemoveAt never shifts an entry that has not been visited
            // yet.
            for (var index = domainValues.Count - 1; index >= 0; index--)
            {
                int numericValue;
                string formattedValue;
                // Kept entries keep their original token text. For example, with domain {1, 2},
                // the data "2,5,x" becomes "2".
                if (!ParseDataToken(domainValues[index], DataType.GetElementTypeIfArrayUsingEphemeral(), out formattedValue, out numericValue)
                    || !DomainValues.Contains(numericValue))
                {
                    domainValues.RemoveAt(index);
                }
            }

            return FormatDomain(domainValues);
        }

        private static string FormatDomain(IEnumerable<string> domainValues)
        {
            return string.Join(SharedConstants.DataDelimiter, domainValues);
        }

        #region public fields

        /// <summary>
        /// Property symbol for <see cref="Domain"/>.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol DomainPropertySymbol =
            ExposeStaticProperty<ParameterInitialization>(
                DomainPropertyName,
                obj => obj.Domain,
                (obj, value) => obj.Domain = (string)value,
                PropertySerializers.StringSerializer,
                DomainDefaultValue.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// Property symbol for <see cref="DisplayValue"/>.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol DisplayValuePropertySymbol =
            ExposeStaticProperty<ParameterInitialization>(
                SharedPropertyNames.ParameterDisplayValuePropertyName,
                obj => obj.DisplayValue,
                (obj, value) => obj.DisplayValue = (string)value,
                PropertySerializers.StringSerializer,
                DisplayValueDefaultValue);

        #endregion
    }
}
