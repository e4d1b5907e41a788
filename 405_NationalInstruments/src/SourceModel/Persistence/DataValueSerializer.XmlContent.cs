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
        /// Escapes, as <see cref="EscapeStringForXmlContent"/> does ("\uXXXX"), the characters a file name may not hold, so
        /// that the component can stand in a path; <see cref="UnescapeStringFromXmlContent"/> reverses it (295's path mutation).
        /// </summary>
        /// <param name="component">The path component.</param>
        /// <param name="escapeBackslash">Whether a backslash is escaped too (false for a component whose backslashes already
        /// stand for escapes).</param>
        /// <returns>The escaped component.</returns>
        public static string EscapeIllegalPathCharacters(string component, bool escapeBackslash)
        {
            if (component == null)
            {
                return null;
            }
            // The characters no file name may hold on any platform the files are read on, besides control characters.
            const string illegal = "<>:\"/\\|?*";
            var builder = new StringBuilder(component.Length);
            foreach (var character in component)
            {
                if (character == '\\' && !escapeBackslash)
                {
                    builder.Append(character);
                }
                else if (illegal.IndexOf(character) >= 0 || char.IsControl(character))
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
