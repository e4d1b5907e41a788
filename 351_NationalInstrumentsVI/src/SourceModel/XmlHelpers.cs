// Written new (declared in no part; the native method call's definition serializer and 238's merge scripts name it): the
// escaping of the names and paths that serializer writes into attributes and reads back, and an attribute's text.
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Escapes the XML special characters of a text into their entities and back.
    /// </summary>
    public static class XmlHelpers
    {
        /// <summary>
        /// Replaces the XML special characters (&amp; &lt; &gt; &quot; &apos;) of a text by their entities.
        /// </summary>
        /// <param name="text">The text; null stays null.</param>
        /// <returns>The escaped text.</returns>
        public static string EscapeXmlChars(string text)
        {
            return text == null ? null : System.Security.SecurityElement.Escape(text);
        }

        /// <summary>
        /// Writes an attribute as XML text: its name, then its value quoted and escaped.
        /// </summary>
        /// <param name="name">The attribute's name.</param>
        /// <param name="value">Its value.</param>
        /// <returns>The attribute's text.</returns>
        public static string CreateXmlAttribute(string name, string value)
        {
            return name + "=\"" + EscapeXmlChars(value) + "\"";
        }

        /// <summary>
        /// Replaces the entities <see cref="EscapeXmlChars"/> writes by their characters.
        /// </summary>
        /// <param name="text">The escaped text; null stays null.</param>
        /// <returns>The text.</returns>
        public static string UnescapeXmlChars(string text)
        {
            return text?.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }
    }
}
