using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Factory class for package reference based storage system.
    /// </summary>
    [ExportStorageType("Generic project/package reference storage type",
        PackageReferenceStorageType.UniqueId, PackageReferenceStorageType.Scheme)]
    internal class PackageReferenceStorageType : IStorageType
    {
        /// <summary>
        /// Private path to use by the various storage locations picking this up.
        /// </summary>
        public const string Scheme = "ref";

        /// <summary>
        /// This is the unique ID by which this storage type can be found
        /// </summary>
        public const string UniqueId = "55045807-9584-4DF6-AF9D-5C28DB013BD7";

        /// <summary>
        /// The host for this instance
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates the storage manager for Package Reference assets
        /// </summary>
        /// <returns></returns>
        public IStorageManager CreateStorageManager()
        {
            // Creating the manager through the host lets its imports be satisfied; the back
            // reference is set afterwards, so it is unset until this method returns.
            var newManager = Host.CreateInstance<PackageReferenceStorageManager>();
            newManager.StorageType = this;
            return newManager;
        }
    }
}
