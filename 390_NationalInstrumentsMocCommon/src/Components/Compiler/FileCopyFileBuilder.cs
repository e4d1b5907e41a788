using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// FileBuilder implementation that copies a file as built.
    /// </summary>
    public class FileCopyFileBuilder : FileBuilder
    {
        private readonly string _sourceFilePath;

        /// <summary>
        /// Construct a new file builder that will copy a file as built.
        /// </summary>
        /// <param name="sourceFilePath">Path to the source file to copy.</param>
        /// <param name="outputRelativeFilePath">Path to the output file. If the string represents an existing
        /// absolute path and AllowAbsolutePath is true, the file will be written to that absolute location;
        /// otherwise, the output path is relative to the file builders's output location.</param>
        /// <exception cref="System.IO.FileNotFoundException">
        /// Thrown if the file at <paramref name="sourceFilePath"/> does not exist.
        /// </exception>
        public FileCopyFileBuilder(string sourceFilePath, string outputRelativeFilePath) : base()
        {
            // The existence check happens at construction, so missing sources are reported while
            // the builders are created, not during the build.
            if(!LongPathFile.Exists(sourceFilePath))
            {
                throw new System.IO.FileNotFoundException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "FileCopyFileBuilder can't find file at path {0}", sourceFilePath));
            }
            _sourceFilePath = sourceFilePath;
            OutputRelativeFilePath = outputRelativeFilePath;
        }

        /// <inheritdoc />
        public override string OutputRelativeFilePath { get; }

        /// <inheritdoc />
        protected override Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            // If OutputRelativeFilePath is absolute, Combine returns it unchanged and the output
            // folder is ignored.
            var destinationFullFileName = LongPath.Combine(outputFolderPath, OutputRelativeFilePath);

            return ComponentTargetCompileFileHelpers.CopyFileAsync(_sourceFilePath, destinationFullFileName);
        }
    }
}
