using System;
using System.Collections.Generic;
using System.Xml;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// This is an UIModelPropertySerializer for a SMValueFormatter instance (can also handle derived formatters). The SMValueFormatter
    /// has conceptually three properties: Kind, Format, and ShortFormat. Properties whose type is an SMValueFormatter are identified
    /// by the format identifier and parsed properly by the load and save procedure within the iNI code.
    /// The value formatter we use in WF Custom Controls is derived from this class to handle Time value formatters.
    /// Therefore, any changes to XML serialization/deserialization must be tested to make sure it applies to the derived formatters
    /// as well, if needed. The properties that this control has -- Kind, Format, and ShortFormat -- can become encoded in the
    /// XML as follows:
    /// (1) As an attribute to the control on the serialized VI (legacy format).
    ///     - Kind has no equivalent in the attribute-based format.
    ///     - Format is encoded into the attribute's value, in the format "[string]<formatValue>" where <formatValue> is the
    ///       format string.
    ///     - ShortFormat has no equivalent in the attribute-based format.
    ///     Examples: Format="[string]##0.000", Format="[string]%0B16", etc.
    /// (2) As an element under the WF control in the serialized VI.
    ///     - Kind, Format and ShortFormat are encoded as attributes to the element.
    ///     Examples: <this:Format Kind="LV" Format="##0.000"/>, <this:Format Kind="Radix" Format="%0B16"/>,
    ///               <this:Format Kind="Time" Format="yyyy-MM-dd HH:mm:ss.f" ShortFormat="yyyy-MM-dd HH:mm:ss.f"/>
    /// </summary>
    public class ValueFormatterPropertySerializer : BasePropertySerializer
    {
        #region Private Fields

        protected const string LegacyFormatPrefixIdentifier = "[string]";

        #endregion

        #region Public Methods

        /// <summary>
        /// Serializes the SMValueFormatter object under the given value to xml data using the IElementPropertyGenerator.
        /// </summary>
        /// <param name="symbol">The property symbol that identifies the value.</param>
        /// <param name="generator">The interface used to access the node in which the property is serialized.</param>
        /// <param name="value">The value expression being serialized.</param>
        /// <exception cref="InvalidOperationException">Thrown in the case of a programming error in declaring the serializable symbol.</exception>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // Without the custom subtree flag the writer would not be positioned to accept a
            // nested element.
            if (!symbol.GetCustomSubTree(generator.Owner))
            {
                throw new InvalidOperationException("The symbol must be defined with the PropertySymbolAttributes.CustomSubTree attribute for it to persist correctly.");
            }
            var expression = value as ValueExpression;
            // A non-formatter or missing value becomes null, and nothing is written for it.
            SMValueFormatter formatter = expression?.CurrentValue as SMValueFormatter;
            var xmlWriter = generator.Generator.XmlWriter;
            var propertyName = symbol.Name;
            this.GenerateXmlElementFromValue(propertyName, xmlWriter, formatter);
        }

        /// <summary>
        /// Parses the XML data to create an SMValueFormatter.
        /// </summary>
        /// <param name="symbol">The property symbol that identifies the value being parsed.</param>
        /// <param name="parser">The interface used to access the node in which the property is defined.</param>
        /// <param name="value">When this method returns, contains the parsed SMValueFormatter object, or null if the parse failed.</param>
        /// <returns>true if the value passed since of the correct type; otherwise, false.</returns>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            var propertyName = symbol.Name;
            var xmlReader = parser.Parser.XmlReader;
            var nodeType = xmlReader.NodeType;
            // Verify Xml position
            VerifyCorrectXmlPosition(xmlReader, propertyName);
            bool result = false;
            SMValueFormatter valueFormatter = null;
            // Attribute nodes carry the legacy "[string]" form; element nodes carry the
            // Kind/Format/ShortFormat form.
            if (nodeType == XmlNodeType.Attribute)
            {
                result = TryParseValueFormatterFromAttribute(xmlReader, out valueFormatter);
            }
            else if(nodeType == XmlNodeType.Element)
            {
                result = TryParseValueFormatterFromElement(xmlReader, out valueFormatter);
                xmlReader.MoveToElement();
                // An empty element has no end tag, so the reader is advanced past it here; a
                // non-empty element is left for the caller to finish.
                if (xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                }
            }
            // The value is wrapped even on failure, so callers always receive a ValueExpression,
            // possibly holding null.
            value = new ValueExpression(valueFormatter);
            return result;
        }

        #endregion

        #region XML Generation Methods

        /// <summary>
        /// Serializes the given SMValueFormatter instance to XML, using its kind, format and ShortFormat.
        /// </summary>
        /// <param name="propertyName">The name of the property containing the value formatter being serialized.</param>
        /// <param name="xmlWriter">The underlying XmlWriter.</param>
        /// <param name="value">The value formatter being serialized.</param>
        private void GenerateXmlElementFromValue(string propertyName, XmlWriter xmlWriter, SMValueFormatter value)
        {
            if (value == null)
            {
                return;
            }

            // Serializer choice decides which attributes are written, so a time formatter gets the
            // time-specific attribute set.
            var serializer = this.GetBestSerializer(value);
            if (serializer == null)
            {
                // This may be a value formatter without a kind, as can come from having loaded an INI file
                // with that type of format. So convert it so that we have a formatter with all its pieces
                // intact. This may change the formatter, maybe a string formatted as "LVTime" gets
                // converted to the actual time formatter. New save flavors will have the correct data anyway.
                var parsedFormatter = SMValueFormatter.GetFormatterFromInvariantString(value.Format);
                // If the reparsed formatter has a known kind it replaces the original, so the
                // saved output may differ from the in-memory value.
                serializer = this.GetBestSerializer(parsedFormatter);
                if (serializer != null)
                {
                    value = parsedFormatter;
                }
                else
                {
                    // When nothing resolves, the plain serializer writes the formatter as is.
                    serializer = this;
                }
            }

            // A formatter with neither kind nor format is saved as an empty element so it still
            // round-trips as present.
            if (string.IsNullOrEmpty(value.Kind) && string.IsNullOrEmpty(value.Format))
            {
                xmlWriter.WriteStartElement(string.Format("{0}{1}", PropertySymbol.NestedXmlElementPrefix, propertyName));
                xmlWriter.WriteEndElement();
                return;
            }

            xmlWriter.WriteStartElement(string.Format("{0}{1}", PropertySymbol.NestedXmlElementPrefix, propertyName));

            if (!string.IsNullOrEmpty(value.Kind))
            {
                xmlWriter.WriteAttributeString("Kind", value.Kind);
            }

            // The Kind attribute is always emitted by this method, never by
            // GetAttributesForGenerate overrides.
            foreach (var attribute in serializer.GetAttributesForGenerate(value))
            {
                string attributeName = attribute.Key;
                // Values are escaped here and unescaped in TryParseValueFormatterFromElement; both
                // sides must change together.
                string attributeValue = DataValueSerializer.EscapeStringForXmlContent(attribute.Value);
                xmlWriter.WriteAttributeString(attributeName, attributeValue);
            }

            xmlWriter.WriteEndElement();
        }
        
        /// <summary>
        /// Returns the set of attributes to serialize for the given SMValueFormatter value.
        /// </summary>
        /// <param name="value">The value formatter being serialized.</param>
        /// <returns>A collection of key-value pairs containing the attribute names and values.</returns>
        protected virtual IEnumerable<KeyValuePair<string, string>> GetAttributesForGenerate(SMValueFormatter value)
        {
            // Format is always written, as an empty string when null, so the base element never
            // omits it.
            yield return new KeyValuePair<string, string>("Format", value.Format ?? string.Empty);

            if (!string.IsNullOrEmpty(value.ShortFormat))
            {
                yield return new KeyValuePair<string, string>("ShortFormat", value.ShortFormat);
            }
        }

        #endregion

        #region XML Parsing Methods

        /// <summary>
        /// Visits the name and value pair of an attribute being parsed to allow overrides to receive a callback
        /// on every attribute value pair that this method visits.
        /// </summary>
        /// <param name="attributeName">The name of the attribute being parsed.</param>
        /// <param name="attributeValue">The value of the attribute being parsed.</param>
        /// <param name="formatter">The formatter at the current state of parsing. Can be modified inside the override.</param>
        protected virtual void VisitAttributeForParse(string attributeName, string attributeValue, ref SMValueFormatter formatter)
        {
        }

        /// <summary>
        /// Returns the value formatter instance constructed from the given parameters.
        /// </summary>
        /// <param name="kind">The kind of the value formatter.</param>
        /// <param name="format">The format of the value formatter.</param>
        /// <param name="shortFormat">The short format of the value formatter.</param>
        /// <returns>A new instance of SMValueFormatter with the give state.</returns>
        protected virtual SMValueFormatter CreateFormatter(string kind, string format, string shortFormat)
        {
            return new SMValueFormatter(kind, format, shortFormat);
        }

        /// <summary>
        /// Attempts to parse the value formatter from the format string if present as an attribute.
        /// </summary>
        /// <param name="xmlReader">The XML reader to use as the source of the data.</param>
        /// <param name="formatter">When this method returns, contains the parsed value formatter when this method
        /// returns true; otherwise. null when this method returns false.</param>
        /// <returns>true if the value formatter could be parsed from the attribute form; otherwise, false.</returns>
        private bool TryParseValueFormatterFromAttribute(XmlReader xmlReader, out SMValueFormatter formatter)
        {
            if (xmlReader.NodeType != XmlNodeType.Attribute)
            {
                throw new ArgumentException(string.Format("Cannot parse attribute from {0} in its current state", nameof(xmlReader)));
            }

            formatter = null;
            string attributeValue = xmlReader.Value;

            // We got a formatter from the legacy attribute-based format, which contains the format string
            // beginning with [string]. Only consume and use the contents of the string if it's not an old
            // value formatter style format (e.g, [string]LVTime).
            if (attributeValue.StartsWith(LegacyFormatPrefixIdentifier))
            {
                attributeValue = attributeValue.Substring(LegacyFormatPrefixIdentifier.Length);
            }

            var parsedFormatter = SMValueFormatter.GetFormatterFromInvariantString(attributeValue);
            var serializer = this.GetBestSerializer(parsedFormatter);
            if (serializer == null)
            {
                // Unknown kinds fall back to a kindless formatter holding the raw string.
                formatter = this.CreateFormatter(string.Empty, attributeValue, string.Empty);
            }
            else
            {
                formatter = serializer.CreateFormatter(parsedFormatter.Kind, parsedFormatter.Format, parsedFormatter.ShortFormat);
            }
            // The attribute form always succeeds once the reader is on an attribute.
            return true;
        }

        /// <summary>
        /// Attempts to parse the value formatter from the given XML within an element tag.
        /// </summary>
        /// <param name="xmlReader">The XML reader to use as the source of the data.</param>
        /// <param name="formatter">When this method returns, contains the parsed value formatter when this method
        /// returns true; otherwise. null when this method returns false.</param>
        /// <returns>true if the value formatter could be parsed from the attribute form; otherwise, false.</returns>
        private bool TryParseValueFormatterFromElement(XmlReader xmlReader, out SMValueFormatter formatter)
        {
            if (xmlReader.NodeType != XmlNodeType.Element)
            {
                throw new ArgumentException(string.Format("Cannot parse attribute from {0} in its current state", nameof(xmlReader)));
            }
            
            string kind = string.Empty;
            string format = string.Empty;
            string shortFormat = string.Empty;
            var attributes = new Dictionary<string, string>();

            // Unrecognized attributes are collected and applied only after the formatter exists,
            // since they modify it.
            while (xmlReader.MoveToNextAttribute())
            {
                string propertyElementValue = DataValueSerializer.UnescapeStringFromXmlContent(xmlReader.Value);
                switch (xmlReader.LocalName)
                {
                    case "Kind":
                        kind = propertyElementValue;
                        break;
                    case "Format":
                        format = propertyElementValue;
                        break;
                    case "ShortFormat":
                        shortFormat = propertyElementValue;
                        break;
                    default:
                        {
                            attributes[xmlReader.LocalName] = propertyElementValue;
                            break;
                        }
                }
            }

            // Create the formatter, unwrapping it if necessary (value formatters may have been saved without a Kind).
            var actualFormatter = PossiblyUnwrapFormatter(this.CreateFormatter(kind, format, shortFormat));
            kind = actualFormatter.Kind;
            format = actualFormatter.Format;
            shortFormat = actualFormatter.ShortFormat;

            // A null from GetBestSerializer means an unknown kind, which is handled by the plain
            // serializer.
            var serializer = GetBestSerializer(actualFormatter) ?? this;
            // Having a non-null serializer for the kind passed in indicates that this is one of our known
            // kinds, where the base class can handle it and no custom derived serializers are necessary. Simply
            // construct the formatter and return it in that case.
            if (serializer.GetType() == typeof(ValueFormatterPropertySerializer))
            {
                // The plain serializer has nowhere to put extra attributes, so their presence is
                // treated as corrupt input.
                if (attributes.Count > 0)
                {
                    throw new InvalidParseException("Cannot parse value formatter without a Kind.");
                }

                formatter = actualFormatter;
                return true;
            }

            // Extra attributes are applied in dictionary order on top of the freshly created
            // formatter.
            formatter = serializer.CreateFormatter(kind, format, shortFormat);
            foreach (var attribute in attributes)
            {
                serializer.VisitAttributeForParse(attribute.Key, attribute.Value, ref formatter);
            }

            return true;
        }

        private static SMValueFormatter PossiblyUnwrapFormatter(SMValueFormatter formatter)
        {
            // Possible cases, alter as needed with new formats:
            // (1) Formatter not yet converted, with Kind. This should not be the case anyway, but there can never
            //     be too much debug info.
            // (2) Formatter did not have Kind so was saved without it, first load and save back.
            // (3) LVTime kind from a formatter that was saved by 2014 (but otherwise identical format).
            // (4) LVTime formatter that was saved by 2014, but having LVTime as its format (but with matching formats).
            // (5) Legacy case from (4) but LVRelativeTime format.
            if (!IsKnownFormatter(formatter))
            {
                // This is a formatter without a kind, which must have been loaded from an older INI file, so
                // it needs to be recovered by resolving its kind, and format and short format.
                var temp = SMValueFormatter.GetFormatterFromInvariantString(formatter.Format);
                // The reparsed form is used only if it resolves to a known kind; otherwise the
                // original is kept.
                if (IsKnownFormatter(temp))
                {
                    return temp;
                }
            }

            return formatter;
        }

        private ValueFormatterPropertySerializer GetBestSerializer(string kind, string format, string shortFormat)
        {
            // New value formatters will have no kind, as such, if we can't determine a best serializer for
            // the current formatter based on other state, we should default back to the plain serializer,
            // which handles value formatters without a kind.
            if (string.IsNullOrEmpty(kind) && string.IsNullOrEmpty(format) && string.IsNullOrEmpty(shortFormat))
            {
                return this;
            }

            // Kinds here must stay in step with IsKnownFormatter; a kind in one list but not the
            // other is saved and loaded differently.
            switch (kind)
            {
                case "General":
                case "Radix":
                case "LVSI":
                case "LVFP":
                case "LVEXP":
                case "LV":
                case "LVRelativeSeconds":
                case "LVRelativeTimeWithTimeStamp":
                case "LVRelativeSecondsWithTimeStamp":
                case "LVSIWithTimeStamp":
                    return this;
                case "Time":
                case "LVTime":
                case "LVRelativeTime":
                    // A new time serializer is created on every call; it holds no state.
                    return new TimeValueFormatterPropertySerializer();
                // Null signals an unknown kind to callers, which then try reparsing or fall back.
                default:
                    return null;
            }
        }

        private static bool IsKnownFormatter(SMValueFormatter formatter)
        {
            switch (formatter.Kind)
            {
                case "General":
                case "Radix":
                case "LVSI":
                case "LVFP":
                case "LVEXP":
                case "LV":
                case "LVRelativeSeconds":
                case "LVRelativeTimeWithTimeStamp":
                case "LVRelativeSecondsWithTimeStamp":
                case "LVSIWithTimeStamp":
                case "Time":
                case "LVTime":
                case "LVRelativeTime":
                    return true;
            }

            return false;
        }

        private ValueFormatterPropertySerializer GetBestSerializer(SMValueFormatter formatter)
        {
            if (formatter == null)
            {
                return null;
            }

            // The runtime type wins over the Kind string, so a time formatter always gets the time
            // serializer.
            if (formatter is SMTimeValueFormatter)
            {
                return new TimeValueFormatterPropertySerializer();
            }

            string kind = formatter.Kind;
            string format = formatter.Format;
            string shortFormat = formatter.ShortFormat;

            return this.GetBestSerializer(kind, format, shortFormat);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Check to see if the XML position is in the expected place for the Xml parser when this is called.
        /// </summary>
        /// <param name="xmlReader">The XML source.</param>
        /// <param name="propertyName">The property name to ensure the reader is located at the start of.</param>
        private void VerifyCorrectXmlPosition(XmlReader xmlReader, string propertyName)
        {
            // Attributes are named after the property directly; elements carry the nested-element
            // prefix.
            var correctPropertyName = xmlReader.NodeType == XmlNodeType.Attribute ?
                propertyName : string.Format("{0}{1}", PropertySymbol.NestedXmlElementPrefix, propertyName);
            if (xmlReader.LocalName != correctPropertyName)
            {
                throw new ArgumentException(string.Format("Cannot parse attribute from {0} in its current state. Trying to parse {1} but reader is at {2}", nameof(xmlReader), propertyName, xmlReader.LocalName));
            }
        }

        #endregion


        /// <summary>
        /// Gets the compatibility information parse data of different namespaces for this serializer.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get { yield return new ParsableNamespaceVersionCompatibility(FrontPanelNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero); }
        }


        /// <summary>Returns a value indicating whether the two specified objects are substantially equal.</summary>
        /// <param name="sourceValue">The source value to compare.</param>
        /// <param name="targetValue">The target value to compare.</param>
        /// <returns>true if the values are substantially equal; otherwise, false.</returns>
        public override bool AreEqual(object sourceValue, object targetValue)
        {
            var source = sourceValue as ValueExpression;
            // Both bare formatters and ones wrapped in a ValueExpression are accepted.
            var sourceFormatter = (source == null ? sourceValue : source.CurrentValue) as SMValueFormatter;
            var target = targetValue as ValueExpression;
            var targetFormatter = (target == null ? targetValue : target.CurrentValue) as SMValueFormatter;

            // Two missing formatters, including non-formatter values, count as equal.
            if (sourceFormatter == null && targetFormatter == null)
            {
                return true;
            }

            return Object.Equals(sourceFormatter, targetFormatter);
        }
    }
}
