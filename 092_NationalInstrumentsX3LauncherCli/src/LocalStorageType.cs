using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Storage;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.LauncherClient
{
    /// <summary>
    /// The local file system storage type.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [Export(typeof(IStorageType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", UniqueID)]
    [ExportMetadata("Name", "Local File Storage")]
    [ExportMetadata("SmallImage", @"Resources/RalneLorStorage_16x16.png")]
    [ExportMetadata("LargeImage", @"Resources/RalneLorStorage_32x32.png")]
    [Weight(0)] // Flag to LabVIEW for no presentation in file prompt dialog
    public class LocalStorageType : IStorageType
    {
        /// <summary>
        /// The unique ID for LocalStorageType.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public const string UniqueID = "{618EB4AF-0278-4CC9-ACFF-0A7390BD24EB}";

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates the storage manager for this instance.
        /// </summary>
        /// <returns>The storage manager.</returns>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT004:InstantiationDisallowed", Justification = "Required this way.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRR004:MethodReturnsPropertyTypeReference", Justification = "TODO")]
        public NationalInstruments.SourceModel.Envoys.IStorageManager CreateStorageManager()
        {
            // The manager is created through the composition host so that its own imports are
            // satisfied. Each call returns a new manager bound back to this storage type.
            StorageManager storageManager = this.Host.CreateInstance<LocalStorageManager>();
            storageManager.StorageType = this;
            return storageManager;
        }
    }
}
