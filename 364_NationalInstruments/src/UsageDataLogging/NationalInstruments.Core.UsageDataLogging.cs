using System.Collections.Generic;
using System.Linq;
using System.Text;

#pragma warning disable 1591

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Holds the frequency and size tags for one usage record plus optional name-value details,
    /// which are packed into a single string as "value;name=value;name=value;".
    /// </summary>
    public class UsageLogMetadata
    {
        /// <summary>
        /// Keyed by name, so adding the same name twice keeps only the last value.
        /// </summary>
        private Dictionary<string, string> _additionalParameters = new Dictionary<string, string>();

        public IReadOnlyCollection<KeyValuePair<string, string>> AdditionalParameters { get => _additionalParameters;}

        private const char ValueSeparator = ';';
        /// <summary>
        /// Each separator has a fixed look-alike replacement so that escaped text can never contain
        /// a separator and break parsing.
        /// </summary>
        private const char ValueSeparatorEscaped = ':';
        private const char ParameterSeparator = '=';
        private const char ParameterSeparatorEscaped = '-';
        public const string MessageMetaDataKey = "NationalInstruments.UsageDataLogging.UsageLogMetadataKey";

        public LogMessageFrequency MessageFrequency { get; set; }

        public LogMessageSize MessageSize { get; set; }

        public static UsageLogMetadata CreateMetadata()
        {
            return CreateMetadata(LogMessageFrequency.MediumFrequency, LogMessageSize.Medium);
        }

        public static UsageLogMetadata CreateMetadata(LogMessageFrequency messageFrequency, LogMessageSize messageSize)
        {
            return new UsageLogMetadata(messageFrequency, messageSize);
        }

        private UsageLogMetadata(LogMessageFrequency messageFrequency, LogMessageSize messageSize)
        {
            MessageFrequency = messageFrequency;
            MessageSize = messageSize;
        }
        /// <summary>
        /// With no details the value is returned unescaped, so a bare value may still contain ';'
        /// or '='.
        /// </summary>
        internal string CombineValueAndMetadataAsString(string usageValue)
        {
            if (_additionalParameters.Count == 0)
                return usageValue;

            // Example: value "a;b" with detail "k"="x=y" gives "a:b;k=x-y;". The trailing ';' is
            // dropped as an empty entry when parsed.
            StringBuilder builder = new StringBuilder();
            builder.Append(EscapeString(usageValue));
            builder.Append(ValueSeparator);
            foreach (var nameValuePair in _additionalParameters)
            {
                builder.Append(EscapeString(nameValuePair.Key));
                builder.Append(ParameterSeparator);
                builder.Append(EscapeString(nameValuePair.Value));
                builder.Append(ValueSeparator);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Splitting on ';' keeps an empty first part, so an empty value is read as null and the
        /// details that follow are still read as details.
        /// </summary>
        internal static UsageDataValueAndMetadataInfo ParseCombinedValueAndMetaDataString(string combinedValueAndMetadata)
        {
            // Only strings built with at least one detail have escaped parts; a bare value
            // containing ';' splits here into several parts.
            var seperatedParts = combinedValueAndMetadata.Split(new char[] { ValueSeparator }, System.StringSplitOptions.None);

            string value = null;
            List<KeyValuePair<string, string>> nameValuePairs = new List<KeyValuePair<string, string>>();

            bool firstPart = true;
            char[] parameterSeparatorChar = new[] { ParameterSeparator };
            foreach (var part in seperatedParts)
            {
                // The first part is taken as the value (null when empty) and every later
                // non-empty part as a name=value detail.
                if (firstPart)
                {
                    value = part.Length == 0 ? null : part;
                    firstPart = false;
                }
                else if (part.Length > 0)
                {
                    // Expecting a name and a value
                    string[] nameValueParts = part.Split(parameterSeparatorChar, 2);
                    // A part without '=' gives a one-element array, so its value is taken as empty.
                    KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>(nameValueParts[0], nameValueParts.Length > 1 ? nameValueParts[1] : string.Empty);
                    nameValuePairs.Add(keyValuePair);
                }
            }

            return new UsageDataValueAndMetadataInfo(value, nameValuePairs);
        }

        /// <summary>
        /// Both the name and the value cannot contain the ';' or '=' 
        /// characters because they are being used to separate 
        /// out name value pairs. If the name or value contain any of those embedded characters,
        /// they will be replaced with a character that is similar to the escaped character 
        /// before being sent to the CEIP service.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void AddAdditionalParameter(string name, string value)
        {
            // Escaping happens when the string is combined, not here, so the stored name and value
            // keep their original characters.
            _additionalParameters[name] = value;
        }

        private static string EscapeString(string stringToEscape)
        {
            // Null and empty both become empty, so a null detail value is logged as "name=".
            if (string.IsNullOrEmpty(stringToEscape))
                return string.Empty;
            else
                return stringToEscape.Replace(ValueSeparator, ValueSeparatorEscaped).Replace(ParameterSeparator, ParameterSeparatorEscaped);
        }
    }

    /// <summary>
    /// Result of parsing a combined string. Value is null when the first part of the input is empty.
    /// </summary>
    internal class UsageDataValueAndMetadataInfo
    {
        public UsageDataValueAndMetadataInfo(string value, IEnumerable<KeyValuePair<string, string>> nameValuePairs)
        {
            Value = value;
            NameValuePairs = nameValuePairs;
        }

        public string Value { get; }
        public IEnumerable<KeyValuePair<string, string>> NameValuePairs { get; }
    }
}
