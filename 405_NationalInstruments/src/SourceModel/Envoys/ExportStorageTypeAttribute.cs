using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Exports an <see cref="IStorageType"/> with its unique id and the URI scheme of its storage paths.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ExportStorageTypeAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the storage type.
        /// </summary>
        /// <param name="storageType">The exported type.</param>
        /// <param name="uniqueId">The unique id of the storage type.</param>
        /// <param name="scheme">The URI scheme of its storage paths.</param>
        public ExportStorageTypeAttribute(Type storageType, string uniqueId, string scheme)
            : base(typeof(IStorageType))
        {
            UniqueId = uniqueId;
            Scheme = scheme;
        }

        /// <summary>
        /// Exports the storage type under the name it is shown with.
        /// </summary>
        /// <param name="displayName">The name the storage type is shown with.</param>
        /// <param name="uniqueId">The unique id of the storage type.</param>
        /// <param name="scheme">The URI scheme of its storage paths.</param>
        public ExportStorageTypeAttribute(string displayName, string uniqueId, string scheme)
            : base(typeof(IStorageType))
        {
            DisplayName = displayName;
            UniqueId = uniqueId;
            Scheme = scheme;
        }

        /// <summary>
        /// Gets the name the storage type is shown with, or null.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Gets the unique id of the storage type.
        /// </summary>
        public string UniqueId { get; }

        /// <summary>
        /// Gets the URI scheme of its storage paths.
        /// </summary>
        public string Scheme { get; }
    }
}
