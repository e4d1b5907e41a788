using System.Collections.Generic;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// The <see cref="MetadataViewBase"/> wrapper over the nimanifest data
    /// </summary>
    public class NIManifestMetadataView : Core.MetadataViewBase
    {
        /// <summary>
        /// Create a NIManifestMetadataView from the given metadata dictionary
        /// </summary>
        /// <param name="data">The metadata with which to wrap.</param>
        public NIManifestMetadataView(IDictionary<string, object> data) : base(data)
        {
        }

        /// <summary>
        /// Gets or sets the name of the nimanifest.
        /// </summary>
        public string NIManifestName { get; set; }

        /// <summary>
        /// Gets or sets the version of the nimanifest.
        /// </summary>
        public System.Version NIManifestVersion { get; set; }

        /// <summary>
        /// Gets or sets the architecture of the nimanifest.
        /// </summary>
        public NIManifestArchitecture NIManifestArchitecture { get; set; }

        /// <summary>
        /// Gets or sets the description of the nimanifest.
        /// </summary>
        public string NIManifestDescription { get; set; }

        /// <summary>
        /// Gets or sets the file path of the nimanifest.
        /// </summary>
        public string NIManifestFilePath { get; set; }

        /// <summary>
        /// Gets or sets the display name of the nimanifest.
        /// </summary>
        public string NIManifestDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the maintainer name of the nimanifest.
        /// </summary>
        public string NIManifestMaintainerName { get; set; }

        /// <summary>
        /// Gets or sets the display version of the nimanifest.
        /// </summary>
        public string NIManifestDisplayVersion { get; set; }
    }
}
