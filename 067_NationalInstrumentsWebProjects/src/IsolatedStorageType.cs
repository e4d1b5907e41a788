namespace NationalInstruments.Web.Projects
{
    using System.ComponentModel.Composition;
    using NationalInstruments.Composition;
    using NationalInstruments.Composition.Localization.Restricted;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Storage;
    using NameAttribute = NationalInstruments.Composition.Localization.Restricted.NameAttribute;

    /// <summary>
    /// An implementation of the <see cref="IStorageType"/> interface that
    /// provides a temporary data storage.
    /// </summary>
    [Export(typeof(IStorageType))]
    [Name(typeof(IsolatedStorageType))]
    [Weight(0.3)]
    [ExportMetadata("UniqueID", "{7A3B8D2F-BF21-46E8-A9F4-41C38C3474B9}")]
    [ExportMetadata("SmallImage", "Resources/FileStorage_16x16.png")]
    [ExportMetadata("LargeImage", "Resources/FileStorage_32x32.png")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class IsolatedStorageType : IStorageType
    {
        /// <summary>
        /// Gets or sets the host which is exporting this instance.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates a <see cref="IStorageManager"/> for this StorageType.
        /// </summary>
        /// <returns>IStorageManager</returns>
        public IStorageManager CreateStorageManager()
        {
            // Each call builds a new manager from the host, while this type itself is one shared
            // MEF instance.
            StorageManager storageManager = Host.CreateInstance<IsolatedStorageManager>();
            // Links the manager back to the type that created it so callers can tell which storage
            // it belongs to.
            storageManager.StorageType = this;
            return storageManager;
        }
    }
}
