using NationalInstruments.Compiler;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NIPath = NationalInstruments.Core.IO.LongPath;
using NIFile = NationalInstruments.Core.IO.LongPathFile;
using NIDirectory = NationalInstruments.Core.IO.LongPathDirectory;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Abstract Factory class to call in the build process anytime you want to create or overwrite a file.
    /// </summary>
    public abstract class FileBuilder
    {
        /// <summary>
        /// Builds a file on disk at some specified path and verifies that the file was created.
        /// </summary>
        /// <param name="outputFolderPath">The absolute path where the file will be built</param>
        /// <param name="cancellationToken">The <see cref="CompileCancellationToken"/> on which to wait while creating the file. 
        /// If this token is cancelled the file creation attempt will be stopped.</param>
        public async Task BuildAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            // Checked and honored before any folder is created, so a cancelled build leaves
            // nothing on disk.
            Verifier.VerifyArgumentIsNotNull(cancellationToken, nameof(cancellationToken));
            cancellationToken.ThrowIfCanceled();

            // The folder must be absolute; a relative path would resolve against the process
            // working directory.
            ValidateAbsoluteFilePath(outputFolderPath);

            var filePath = NIPath.Combine(outputFolderPath, OutputRelativeFilePath);
            // Creates the folder holding the output file, including any subfolders in the relative
            // path, so subclasses need not create it.
            NIDirectory.CreateDirectory(NIPath.GetDirectoryName(filePath));

            await BuildInternalAsync(outputFolderPath, cancellationToken);

            // After the subclass finishes, the file must exist at the combined path; a subclass
            // that writes elsewhere or skips writing causes a FileNotFoundException.
            if (!NIFile.Exists(filePath))
            {
                throw new FileNotFoundException("Component file builder didn't create expected file: ", filePath);
            }
        }

        /// <summary>
        /// Fails if the path contains invalid characters or is not absolute.
        /// </summary>
        /// <param name="filePath">Absolute path to associate with the artifact generator.</param>
        private static void ValidateAbsoluteFilePath(string filePath)
        {
            Verifier.VerifyArgumentIsNotNull(filePath, nameof(filePath));

            // Checked before rooting because invalid characters could make the rooted test itself
            // fail.
            if (filePath.Any(c => NIPath.GetInvalidPathChars().Contains(c)))
            {
                throw new System.ArgumentException($"Invalid characters found in \"{filePath}\"");
            }

            if (!NIPath.IsPathRooted(filePath))
            {
                throw new System.ArgumentException($"Only an absolute path is allowed but the given path is \"{filePath}\"");
            }
        }

        /// <summary>
        /// Method in which the <see cref="FileBuilder"/> actually builds the file.
        /// </summary>
        /// <param name="outputFolderPath">The absolute path where the file will be built</param>
        /// <param name="cancellationToken">The <see cref="CompileCancellationToken"/> on which to wait while creating the file.
        /// If this token is cancelled the file creation attempt will be stopped.</param>
        protected abstract Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken);

        /// <summary>
        /// The relative path from the component builder output folder to the file to build
        /// </summary>
        public abstract string OutputRelativeFilePath { get; }
    }
}
