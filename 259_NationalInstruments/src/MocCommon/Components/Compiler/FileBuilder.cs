using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// This abstract class provides a common implementation for IFileBuilder.
    /// </summary>
    public abstract class FileBuilder : IFileBuilder
    {
        /// <summary>
        /// Builds the deployable file.
        /// </summary>
        /// <param name="outputFolderPath">Directory where the file should be written to.</param>
        /// <param name="cancellationToken">Cancellation token. To perform the file build asynchronously, use TaskCancellationToken, which is a subclass of CompileCancellationToken.</param>
        protected abstract Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken);

        /// <summary>
        /// A propertys that is determined by the implementing subclass which is based on a set of user inputs.
        /// This specifies the file in relative path(e.g. relative to the location specified in method BuildAsync) to which to build
        /// </summary>
        public abstract string OutputRelativeFilePath
        { get; }

        /// <inheritdoc />
        public async Task BuildAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(cancellationToken, "cancellationToken");
            // Cancellation is checked before any directory is created, so a cancelled build leaves
            // nothing behind on disk.
            cancellationToken.ThrowIfCanceled();

            // Validate the path starts with a drive and is path rooted
            ValidateAbsoluteFilePath(outputFolderPath);
            // Make sure the directory where the file will reside exists
            string filePath = LongPath.Combine(outputFolderPath, OutputRelativeFilePath);
            // The output file's parent directory is created before the subclass runs, so
            // subclasses may write without creating folders; for example "out" combined with
            // "a\b.x" creates "out\a".
            LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(filePath));

            // The subclass gets the folder, not the combined file path, and has to write to
            // OutputRelativeFilePath inside it.
            await BuildInternalAsync(outputFolderPath, cancellationToken);

            // We want to be sure the file exists before we try to deploy it
            if (!LongPathFile.Exists(filePath))
            {
                // A build that completes without writing the expected file is treated as a
                // failure, so a missing output never goes on to deployment.
                throw new FileNotFoundException("Component file builder didn't create expected file: ", filePath);
            }
        }

        /// <summary> Validates that the given file path is of the form: c:\Ampion\... where c:\ is for instance..</summary>
        private static void ValidateAbsoluteFilePath(string filePath)
        {
            Verifier.VerifyArgumentIsNotNull(filePath, "filePath");
            // Invalid characters are checked before rootedness, so a malformed path reports the
            // character error first.
            if (filePath.Any(c => LongPath.GetInvalidPathChars().Contains(c)))
            {
                throw new ArgumentException("Invalid characters found in \"" + filePath + "\"");
            }

            // A relative path is rejected, because the output location has to be independent of
            // the current directory.
            if (!LongPath.IsPathRooted(filePath))
            {
                throw new ArgumentException("Only an absolute path is allowed but the given path is \"" + filePath + "\"");
            }
        }
    }
}
