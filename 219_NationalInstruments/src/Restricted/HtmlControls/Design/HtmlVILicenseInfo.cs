using System.ComponentModel;

namespace NationalInstruments.Restricted.HtmlControls.Design
{
    /// <summary>
    /// Holds the id of the HTML VI license.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class HtmlVILicenseInfo
    {
        /// <summary>
        /// The id of the HTML VI license feature.
        /// </summary>
        public const string HtmlVILicenseId = "{7511AA76-B324-43E8-8974-E5F6A53A7B44}";
    }
}
