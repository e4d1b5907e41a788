using NationalInstruments.Controls.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Helper class containing constant strings relevant to the HtmlDiagnostics tools.
    /// </summary>
    public static class HtmlDiagnosticsHelper
    {
        /// <summary>
        /// The export identifier key utilized for html diagnostic tools.
        /// </summary>
        public const string ExportIdentifierKey = "{F5AF74FC-9D73-47B3-960B-9BF8AA829522}";
    }
}
