using System;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request asking the launcher client to open up a url in the default web browser.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class OpenUrlRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets the URL that should be opened in the default browser.
        /// </summary>
        /// <value>
        /// The URL to open.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "No.")]
        public String UrlString { get; set; }
    }
}
