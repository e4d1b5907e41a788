using System;
using System.IO;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Keeps and loads the file of an envoy that stands for a file of its own.
    /// </summary>
    public interface IReferencedFileStorageHelper
    {
        /// <summary>Raised when the file starts or stops loading.</summary>
        event EventHandler LoadingChanged;

        /// <summary>Gets the envoy.</summary>
        Envoy Envoy { get; }

        /// <summary>Gets the storage path of the file.</summary>
        string StoragePath { get; }

        /// <summary>Gets whether the file is loading.</summary>
        bool Loading { get; }

        /// <summary>Gets whether the file is loaded.</summary>
        bool ReferencedFileLoaded { get; }

        /// <summary>
        /// Loads the file from its storage.
        /// </summary>
        /// <param name="options">How.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions options);

        /// <summary>
        /// Loads the file from a stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="options">How.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions options);
    }
}
