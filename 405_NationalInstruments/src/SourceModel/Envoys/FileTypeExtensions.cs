using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Contains methods to aid parsing.
    /// </summary>
    public static class FileTypeExtensions
    {
        /// <summary>
        /// Creates a new <see cref="FileType"/> envoy that is owned by the target and loads from the given stream.
        /// </summary>
        /// <param name="fileType">The file type.</param>
        /// <param name="parent">Parent of the envoy.</param>
        /// <param name="createInfo">File type specific create info.</param>
        /// <param name="loadComplete">An action to invoke when the envoy and any async loads it triggered have completed.</param>
        /// <returns>The new <see cref="ILockedSourceFile"/> if it is memory mapped otherwise null.</returns>
        public static ILockedSourceFile AddEnvoyForStream(this IFileType fileType, Element parent, EnvoyCreateInfo createInfo, Action<ILockedSourceFile, Exception> loadComplete)
        {
            // The load itself may still be running; only the envoy is guaranteed to exist when
            // this returns.
            var result = fileType.AddEnvoyForStream(parent, createInfo);
            if (result.Envoy == null)
            {
                // No envoy was created, so an empty locked file is returned and the callback is
                // never invoked.
                return new EmptyLockedSourceFile();
            }

            var referencedFileService = result.Envoy.GetReferencedFileService();
            // Prefers the referenced file held in memory; without that service the envoy itself is
            // wrapped, so the caller always gets a non-null handle.
            ILockedSourceFile lsf = referencedFileService?.KeepReferencedFileInMemory() ?? new EnvoyLockedSourceFile(result.Envoy);
            // Completion is not awaited here; the caller learns the outcome only through the
            // callback.
            FinishLoadEnvoyForStreamAsync(result, lsf, loadComplete).IgnoreAwait();
            return lsf;
        }

        private static async Task FinishLoadEnvoyForStreamAsync(EnvoyAndLoadResult result, ILockedSourceFile lsf, Action<ILockedSourceFile, Exception> loadComplete)
        {
            Exception exception = null;
            try
            {
                var lockedFile = await result.LoadTask;
                // The load hands back its own lock; it is released unless it is the same object
                // already returned to the caller, who owns that one.
                if (lockedFile != lsf)
                {
                    lockedFile?.Dispose();
                }
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                exception = e;
            }

            // Runs on success and on caught failure alike, always with the handle given to the
            // caller; the exception is null on success.
            loadComplete.InvokeIfNotNull(lsf, exception);
        }
    }
}
