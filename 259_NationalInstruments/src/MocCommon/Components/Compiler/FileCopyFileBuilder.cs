/*
 * Copies one existing file into a build's output folder. The constructor checks that the source
 * exists up front, and the build step later joins the output folder passed in with the stored
 * relative path, then streams the bytes across, overwriting any file already at that spot.
 */
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An <see cref="IFileBuilder"/> that copies over an existing file.
    /// </summary>
    public class FileCopyFileBuilder : FileBuilder
    {
        private readonly string _sourceFilePath;
        private readonly string _outputRelativeFilePath;
        /// <summary>
        /// Output relative path of the file this builder produces.
        /// </summary>
        public override string OutputRelativeFilePath => _outputRelativeFilePath;

        /// <summary>
        /// Constructor for <see cref="FileCopyFileBuilder"/>.
        /// </summary>
        public FileCopyFileBuilder(string sourceFilePath, string outputRelativeFilePath)
        {
            // The check runs at construction, so a missing source fails before any build starts;
            // CreateFileBuildersForSupportFiles catches this FileNotFoundException and records a
            // missing-support-file error instead.
            if (!LongPathFile.Exists(sourceFilePath))
            {
                throw new FileNotFoundException(
                    string.Format(CultureInfo.InvariantCulture, "FileCopyFileBuilder can't find file at path {0}",
                        sourceFilePath));
            }

            _sourceFilePath = sourceFilePath;
            _outputRelativeFilePath = outputRelativeFilePath;
        }

        /// <inheritdoc />
        protected override async Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            // Only the relative path is stored, so the same builder can write under whichever
            // output folder a build supplies.
            var outputAbsoluteFilePath = LongPath.Combine(outputFolderPath, _outputRelativeFilePath);
            // ConfigureAwait(false) lets the copy resume on any thread, since nothing after it
            // needs the caller's context.
            await ComponentTargetCompileFileHelpers.CopyFileAsync(_sourceFilePath, outputAbsoluteFilePath).ConfigureAwait(false);
        }
    }
}
