using System.Collections.Generic;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Interface for a class that manages saving information to persistent isolated storage.
    /// </summary>
    public interface IIsolatedStorageManager
    {
        /// <summary>
        /// Initializes the storage path that will be used by default for reading/writing the settings storage.
        /// </summary>
        /// <param name="storagePathWithoutExtension">The storage path without an extension.</param>
        void InitializeStoragePathWithoutExtension(string storagePathWithoutExtension);

        /// <summary>
        /// Gets the settings that might be saved/loaded by save/load actions.
        /// </summary>
        Dictionary<string, object> Settings { get; }

        /// <summary>
        /// Save data from the settings dictionary to the storage path.
        /// </summary>
        void Save();
    }
}
