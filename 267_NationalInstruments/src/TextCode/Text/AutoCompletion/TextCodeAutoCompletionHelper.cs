using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Provides helper methods for working with IntelliPrompt.
    /// </summary>
    public static class TextCodeAutoCompletionHelper
    {
        /// <summary>
        /// Escapes &lt;, &gt;, &amp; and &quot; characters into equivalent HTML escape sequences (&amp;gt;, etc.), for textual content search results.
        /// </summary>
        /// <param name="text">The <see cref="string"/> to escape.</param>
        /// <returns>The escaped <see cref="string"/>.</returns>
        public static string EscapeHtmlString(string text)
        {
            // Delegates entirely to the SyntaxEditor's HTML content provider, so the escaping
            // rules and the handling of null are whatever that provider does.
            return HtmlContentProvider.Escape(text);
        }
    }
}
