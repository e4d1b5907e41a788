using System.Text;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Xml helper methods.
    /// </summary>
    public static class XmlHelpers
    {
        /// <summary>
        /// Escapes xml special characters.
        /// </summary>
        /// <param name="toEscape">The xaml that needs to be escaped</param>
        /// <returns>The resulting xaml after it has been escaped</returns>
        public static string EscapeXmlChars(this string toEscape)
        {
            StringBuilder escapedString = new StringBuilder();

            // A null string throws here. Only these four characters are replaced and everything
            // else, including apostrophes, passes through unchanged.
            foreach (char c in toEscape)
            {
                switch (c)
                {
                    case '&':
                        escapedString.Append("&amp;");
                        break;
                    case '<':
                        escapedString.Append("&lt;");
                        break;
                    case '>':
                        escapedString.Append("&gt;");
                        break;
                    case '"':
                        escapedString.Append("&quot;");
                        break;
                    default:
                        escapedString.Append(c);
                        break;
                }
            }

            return escapedString.ToString();
        }

        /// <summary>
        /// Unescapes the non-valid xml character that is encoded.
        /// </summary>
        /// <param name="toUnescape">The xaml that needs to be unescaped</param>
        /// <returns>The resulting xaml after it has been Unescaped</returns>
        public static string UnescapeXmlChars(this string toUnescape)
        {
            // This reverses only the four entities written by EscapeXmlChars. Any other entity or
            // character reference is left as text.
            return toUnescape.Replace("&lt;", "<")
                .Replace("&gt;", ">")
                .Replace("&quot;", "\"")
                .Replace("&amp;", "&");
        }
    }
}
