using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Persistence
{
    // Written new (309's data items write buffered values so; declared nowhere): a data value kept as a cookie of the
    // application's cookie jar and written as a reference to it, instead of inline as text.
    public partial class DataValueSerializer
    {
        /// <summary>The name of the element that refers to a data value kept as a cookie.</summary>
        public const string DataValueCookieElementName = "DataValueCookie";

        /// <summary>The jar category of the data values kept as cookies.</summary>
        public const string DataValueCookieCategory = "DataValueCookies";

        private const string CookieIdentifierAttributeName = "Id";

        /// <summary>
        /// Writes a data value as a cookie: the value is kept in the cookie jar of the owner's host and an element that
        /// names the cookie is written (read back by <see cref="TryParse"/>). An owner without a host writes the value
        /// as text.
        /// </summary>
        /// <param name="generator">The property generator.</param>
        /// <param name="writer">The writer of the property's nested element.</param>
        /// <param name="value">The value.</param>
        protected void GenerateDataValueCookie(IElementPropertyGenerator generator, XmlWriter writer, object value)
        {
            var jar = generator.Owner?.Host?.GetSharedExportedValueOrDefault<ICookieJar>();
            if (jar == null)
            {
                var type = (generator.Owner as IDataTypeReferenceOwner)?.GetOwnedDataType(null) ?? default(NationalInstruments.DataTypes.ValriTor);
                writer.WriteString(value == UnsetValue ? string.Empty : GenerateSimpleDataValue(type, value));
                return;
            }
            var cookie = new Cookie(value);
            jar.PutCookieInCategory(cookie, DataValueCookieCategory);
            writer.WriteStartElement(DataValueCookieElementName);
            writer.WriteAttributeString(CookieIdentifierAttributeName, cookie.Identifier);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads a data value written as a cookie (<see cref="GenerateDataValueCookie"/>) from the text of its property.
        /// </summary>
        /// <param name="parser">The property parser.</param>
        /// <param name="text">The property's text.</param>
        /// <param name="value">The value kept in the cookie jar, or <see cref="UnsetValue"/> when the jar keeps none.</param>
        /// <returns>Whether the text names a cookie.</returns>
        protected static bool TryParseDataValueCookie(IElementPropertyParser parser, string text, out object value)
        {
            value = UnsetValue;
            if (text == null || !text.TrimStart().StartsWith("<" + DataValueCookieElementName))
            {
                return false;
            }
            var identifier = (string)XElement.Parse(text).Attribute(CookieIdentifierAttributeName);
            var cookie = identifier == null ? null : parser.Owner?.Host?.GetSharedExportedValueOrDefault<ICookieJar>()?.GetCookie(identifier);
            if (cookie != null)
            {
                value = cookie.Thing;
            }
            return true;
        }
    }
}
