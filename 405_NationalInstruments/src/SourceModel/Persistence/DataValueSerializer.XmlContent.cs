using System.Globalization;
using System.Text;
using System.Xml;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Written new (362's value formatter serializer writes a formatter's attributes through them; declared nowhere):
    /// a string made safe for XML content and back. Characters XML can't hold (control characters) are written as
    /// "\uXXXX" and a backslash as "\\"; everything else stays (the XML writer escapes markup characters itself).
    /// </summary>
    public partial class DataValueSerializer
    {
        /// <summary>
        /// Escapes the characters XML content can't hold.
        /// </summary>
        /// <param name="value">The string.</param>
        /// <returns>The escaped string.</returns>
        public static string EscapeStringForXmlContent(string value)
        {
            if (value == null)
            {
                return null;
            }
            var builder = new StringBuilder(value.Length);
            foreach (var character in value)
            {
                if (character == '\\')
                {
                    builder.Append("\\\\");
                }
                else if (!XmlConvert.IsXmlChar(character) || (char.IsControl(character) && character != '\t' && character != '\n' && character != '\r'))
                {
                    builder.Append("\\u").Append(((int)character).ToString("x4", CultureInfo.InvariantCulture));
                }
                else
                {
                    builder.Append(character);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reverses <see cref="EscapeStringForXmlContent"/>.
        /// </summary>
        /// <param name="value">The escaped string.</param>
        /// <returns>The string.</returns>
        public static string UnescapeStringFromXmlContent(string value)
        {
            if (value == null || value.IndexOf('\\') < 0)
            {
                return value;
            }
            var builder = new StringBuilder(value.Length);
            for (var i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length && value[i + 1] == '\\')
                {
                    builder.Append('\\');
                    i++;
                }
                else if (value[i] == '\\' && i + 5 < value.Length && value[i + 1] == 'u'
                    && int.TryParse(value.Substring(i + 2, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
                {
                    builder.Append((char)code);
                    i += 5;
                }
                else
                {
                    builder.Append(value[i]);
                }
            }
            return builder.ToString();
        }
    }
}
