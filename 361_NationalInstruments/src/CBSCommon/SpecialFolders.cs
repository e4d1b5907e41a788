using System;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Provides the Special Folder paths.
    /// </summary>
    [Export(typeof(SpecialFolders))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SpecialFolders : IDisposable
    {
        private readonly IApplicationFeatureSet _featureSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpecialFolders" /> class.
        /// </summary>
        public SpecialFolders()
            : this(featureSet: null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpecialFolders" /> class.
        /// </summary>
        /// <param name="featureSet">The feature set.</param>
        public SpecialFolders(IApplicationFeatureSet featureSet)
        {
            _featureSet = featureSet;
        }

        /// <summary>
        /// Gets the directory within the common ProgramData folder which holds the application's data.
        /// </summary>
        public string ProgramDataDirectory
        {
            get
            {
                // Example: CommonApplicationData, then the vendor folder, then the display name
                // plus a space and the version.
                return GetSpecialFolderPath(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
        }

        /// <summary>
        /// Gets directory which holds exported ProgramData. These folders have to be merged onto the target machine.
        /// </summary>
        internal static string ProgramDataExportDirectory
        {
            get
            {
                // Resolved beside the executing assembly rather than under ProgramData.
                return LongPath.Combine(
                    LongPath.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                    @"ProgramDataExport");
            }
        }

        /// <summary>
        /// Returns the path to specified special folder, which is a common folder, using
        /// the application name and version number.
        /// </summary>
        /// <param name="folderPath">The specified special folder from which to combine the path.</param>
        /// <returns>Returns the path to specified special folder, which is a common folder + vendor folder/feature set name version string.</returns>
        private string GetSpecialFolderPath(string folderPath)

        {
            // Always store application specific data in a vendor directory within the
            // local system's ProgramData directory
            var featureSet = _featureSet ?? HostManager.GetFirstHost().GetSharedExportedValue<IApplicationFeatureSet>();
            var specialFolderPath = LongPath.Combine(folderPath, PublicResources.NationalInstruments,
                                featureSet.ApplicationDisplayName);
            // An empty version string adds no trailing space to the folder name.
            if (featureSet.VersionString.Length > 0)
            {
                specialFolderPath = specialFolderPath + " " + featureSet.VersionString;
            }
            return specialFolderPath;
        }

        #region IDisposable implementation

        /// <summary>
        /// Gets or sets the composition host manager.
        /// </summary>
        [Import]
        public ICompositionHostManager HostManager { get; set; }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="SpecialFolders" /> is reclaimed by garbage collection.
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // After disposal, paths needing the host manager fail unless a feature set was
                // injected.
                HostManager = null;
            }
        }

        #endregion
    }
}
