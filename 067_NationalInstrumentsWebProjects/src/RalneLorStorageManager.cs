using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;

using NationalInstruments.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices;
using NameAttribute = NationalInstruments.Composition.Localization.Restricted.NameAttribute;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Provides a storage type for the RalneLor provider.
    /// </summary>
    [Export(typeof(IStorageType))]
    [ExportMetadata("UniqueID", "{4C3BB88A-4DF2-46EA-AFF4-A2070281AA03}")]
    [Weight(.20)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("SmallImage", "Resources/RalneLorStorage_16x16.png")]
    [ExportMetadata("LargeImage", "Resources/RalneLorStorage_32x32.png")]
    [Name(typeof(RalneLorStorageType))]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ni", Justification = "TODO")]
    public class RalneLorStorageType : IStorageType
    {
        /// <summary>
        /// Gets or sets the Host object.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates a StorageManager based on the Web Projects personality.
        /// </summary>
        /// <returns>A StorageManager with Web Projects personality.</returns>
        public IStorageManager CreateStorageManager()
        {
            // Created through Host rather than new, since the manager has an import (SessionState)
            // that CreateProjectServicesClient reads.
            var manager = Host.CreateInstance<RalneLorStorageManager>();
            // Back-reference so the manager can report which storage type made it.
            manager.StorageType = this;
            return manager;
        }
    }

    /// <summary>
    /// Provides a storage provider for the Web Projects provider.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ni", Justification = "TODO")]
    public class RalneLorStorageManager : StorageServiceStorageManager
    {
        /// <summary>
        /// The single file that comprises the RalneLorStorageManager.
        /// </summary>
        public const string ZipName = "Project.zip";

        /// <summary>
        /// Gets or sets the state of the online service log in.
        /// </summary>
        [Import(AllowDefault = true)]
        public ServiceState SessionState { get; set; }

        /// <summary>
        /// Creates a ProjectServicesClient object using the supplied arguments.
        /// </summary>
        /// <returns>A ProjectServicesClient.</returns>
        public override ProjectServicesClient CreateProjectServicesClient()
        {
            // SessionState is imported with AllowDefault = true, so it may be null here when no
            // online session state is exported.
            return ProjectServicesClient.Create(ClientArgs.CreateWeb(SessionState));
        }

        /// <summary>
        /// Gets the maximum allowable path lenght for the file storage.
        /// </summary>
        protected override int MaxPathLength
        {
            // Online limit, much longer than the 29 allowed by IsolatedStorageManager.
            get { return 255; }
        }

        /// <summary>
        /// Gets the filename of the zipfile backing this storage manager.
        /// </summary>
        public override string SingleFileZipFilename
        {
            // The dialog's rename reads and writes this same name through
            // RalneLorStorageManager.ZipName.
            get { return ZipName; }
        }

        /// <summary>
        /// Gets the file name and relative path of the project file from the root of the filesystem.
        /// If we should prepend a folder name, it would happen here.
        /// </summary>
        /// <param name="project">The Project metadata that determines the path to this project.</param>
        /// <returns>The path of the project based on the filesystem root.</returns>
        protected override string GetProjectFilename(ProjectMetadata project)
        {
            // The project argument is ignored: every project resolves to the same Project.zip, so
            // which project is meant comes from the project provider in use, not from the file
            // name.
            return SingleFileZipFilename;
        }
    }
}
