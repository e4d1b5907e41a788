using System.Web;

namespace NationalInstruments
{
    /// <summary>
    /// The MIME types of the content the embedded browser and the application's web servers serve.
    /// </summary>
    public static class MimeAssistant
    {
        public const string JavaScriptMimeType = "text/javascript";

        public const string PlainTextMimeType = "text/plain";

        /// <summary>
        /// The MIME type of a file path, file name or extension (with or without its dot), from the framework's
        /// table; scripts are <see cref="JavaScriptMimeType"/>; unknown ones are "application/octet-stream".
        /// </summary>
        public static string GetMimeType(string pathOrExtension)
        {
            var fileName = (pathOrExtension ?? string.Empty).Contains(".") ? pathOrExtension : "." + pathOrExtension;
            return fileName.EndsWith(".js", System.StringComparison.OrdinalIgnoreCase) ? JavaScriptMimeType : MimeMapping.GetMimeMapping(fileName);
        }
    }
}
