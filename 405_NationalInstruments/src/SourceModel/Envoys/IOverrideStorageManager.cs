using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Optional interface on storage manager for an available <see cref="OverridingStorageManager"/>s.  This allows 
    /// storage manager to leverage replacement storage managers to see if they have data in the cache
    /// </summary>
    public interface IOverrideStorageManager
    {
        /// <summary>
        /// Override StorageManager, may be null
        /// </summary>
        IStorageManager OverridingStorageManager { get; }
    }
}
