using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The task forms of a storage manager's save. Written new (declared in no part): 212's comparison report writes its
    /// page and the files beside it through them. The storage's save is made at once, so each task is done when it returns.
    /// </summary>
    public static class StorageManagerSaveExtensions
    {
        /// <summary>Begins a save: the stream the file's content is written to.</summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="forWho">The element saved, or null.</param>
        /// <param name="path">The path of the file.</param>
        /// <returns>The stream.</returns>
        public static Task<Stream> BeginSaveAsync(this IStorageManager storageManager, Element forWho, string path)
        {
            return Task.FromResult(storageManager.BeginSave(forWho, path));
        }

        /// <summary>Ends a save: what was written to the stream is stored, and the stream closed.</summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="saveStream">The stream <see cref="BeginSaveAsync"/> gave.</param>
        /// <returns>The task.</returns>
        public static Task EndSaveAsync(this IStorageManager storageManager, Stream saveStream)
        {
            storageManager.EndSave(saveStream, PlatformDispatcher.EmptyDispatcher);
            return Task.CompletedTask;
        }
    }
}
