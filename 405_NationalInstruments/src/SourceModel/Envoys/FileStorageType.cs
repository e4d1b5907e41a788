using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The storage type of files on the file system (the "file" scheme): it makes <see cref="FileStorageManager"/>s.
    /// Written new (declared in no part of this generation; the composition cache of part 206 lists its export):
    /// 259/390's distribution build makes its temporary scripting project on it.
    /// </summary>
    [ExportStorageType(typeof(FileStorageType), UniqueId, Scheme)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FileStorageType : IStorageType
    {
        /// <summary>The identifier of the storage type.</summary>
        public const string UniqueId = "{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}";

        /// <summary>The URI scheme of the storage type.</summary>
        public const string Scheme = "file";

        /// <summary>Gets or sets the host the storage managers are made in.</summary>
        [Import(AllowDefault = true)]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Makes a storage manager of files that knows this storage type as its own.
        /// </summary>
        /// <returns>The storage manager.</returns>
        public IStorageManager CreateStorageManager()
        {
            return new FileStorageManager { Host = Host, StorageType = this };
        }
    }
}
