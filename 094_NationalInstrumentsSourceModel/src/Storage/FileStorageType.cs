using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NameAttribute = NationalInstruments.Composition.Localization.Restricted.NameAttribute;

namespace NationalInstruments.SourceModel.Storage
{
    /// <summary>
    /// The storage type for storing data on a file system. This type generates <see cref="FileStorageManager"/> instances.
    /// </summary>
    [Export(typeof(IStorageType))]
    [Weight(0.1)]
    [Name(typeof(FileStorageType))]
    [ExportMetadata("LargeImage", "Resources/FileStorage_32x32.png")]
    [ExportMetadata("SmallImage", "Resources/FileStorage_16x16.png")]
    [ExportMetadata("UniqueID", UniqueID)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FileStorageType : IStorageType
    {
#pragma warning disable 1591
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification="TODO")]
        public const string UniqueID = "{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}";
        public FileStorageType() { }
        [Import]
        public ICompositionHost Host { get; set; }
#pragma warning restore 1591

        /// <summary>
        /// Creates an instance of a <see cref="StorageManager"/> appropriate for this type of storage.
        /// </summary>
        /// <returns>The storage manager that will manage this storage type.</returns>
        public IStorageManager CreateStorageManager()
        {
            // The manager is created through the composition host so that its imports, such as
            // Host, are filled in. StorageType is set right after because the manager compares
            // other managers' StorageType against its own.
            StorageManager storageManager = Host.CreateInstance<FileStorageManager>();
            // Because this part is NonShared, every import gets its own FileStorageType, and those
            // comparisons are by reference.
            storageManager.StorageType = this;
            return storageManager;
        }
    }
}
