using System.Collections.Generic;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a webserver to localized mapping.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class WebServerLocalizedMapping
    {
        /// <summary>
        /// Gets or sets the web server root.
        /// </summary>
        /// <value>
        /// The web server root.
        /// </value>
        public string WebServerRoot { get; set; }

        /// <summary>
        /// Gets or sets the local root.
        /// </summary>
        /// <value>
        /// The local root.
        /// </value>
        public string LocalRoot { get; set; }

    }

    /// <summary>
    /// Represents a request to deliver the webserver to app shell mappings to the launcher/app shell.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class DeliverWebServerLocalizedMappingsRequest : LauncherRequest
    {
        /// <summary>
        /// Gets the koala web server to localized mapping.
        /// </summary>
        /// <value>
        /// The koala web server to localized mapping.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Required for serialization")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Serialization")]
        public List<WebServerLocalizedMapping> WebServerLocalizedMappings { get; set; }
    }

}
