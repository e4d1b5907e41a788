using System;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to upload the project to cloud-hosted location.
    /// </summary>
    public class ShareProjectRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets the path to the project file.
        /// </summary>
        /// <value>The project file path.</value>
        public String ProjectPath { get; set; }

        /// <summary>
        /// Gets or sets the website URL.
        /// </summary>
        /// <value>The website URL.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "TODO")]
        public String WebsiteUrl { get; set; }
    }
}
