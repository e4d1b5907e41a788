using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using System;
using System.IO;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    /// <summary>
    /// Extension methods for <see cref="ComponentDebugFile"/>.
    /// </summary>
    public static class ComponentDebugFileExtensions
    {
        /// <summary>
        /// Extract the source files stored in the debug file to the folder in destinationComponentSourceFolder.
        /// </summary>
        /// <param name="debugFile">The debug file to extract source from.</param>
        /// <param name="destinationComponentSourceFolder">The destination path to extract source files.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that can be awaited for the asynchronous operation.</returns>
        /// <remarks>
        /// <para>
        /// Source file entries in <paramref name="debugFile"/> are stored as if there is a top level folder,
        /// and all source is under that folder.
        /// </para>
        /// </remarks>
        public static async Task ExtractSourceFilesToDiskAsync(this ComponentDebugFile debugFile,
            string destinationComponentSourceFolder,
            CompileCancellationToken cancellationToken)
        {
            foreach (var sourceFileEntry in debugFile.SourceFileEntries)
            {
                string destinationFilePath =
                    LongPath.Combine(destinationComponentSourceFolder, sourceFileEntry.FullName);
                var directoryPath = LongPath.GetDirectoryName(destinationFilePath);

                LongPathDirectory.CreateDirectory(directoryPath);
                using var fileStream = LongPathFile.Create(destinationFilePath);
                using var srcStream = sourceFileEntry.OpenStream();
                cancellationToken.ThrowIfCanceled();
                await srcStream.CopyToAsync(fileStream);
            }
        }
    }
}
