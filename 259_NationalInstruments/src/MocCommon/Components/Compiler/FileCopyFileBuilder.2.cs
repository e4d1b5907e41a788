using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An implementation of the <see cref="FileBuilder"/> class that copies a specific file.
    /// </summary>
    public class FileCopyFileBuilder : FileBuilder
    {
        private readonly string _sourceFilePath;

        /// <summary>
        /// Initializes a new instance of the FileCopyFileBuilder with the source file and the file name to write.
        /// </summary>
        /// <param name="sourceFilePath"> The full path to the file to copy. </param>
        /// <param name="outputRelativeFilePath"> The relative path to the file name to write. </param>
        /// <exception cref="System.IO.FileNotFoundException"> The given source file path is not found on disk. </exception>
        public FileCopyFileBuilder(string sourceFilePath, string outputRelativeFilePath)
        {
            // The existence check runs at construction, so a missing source fails while the
            // builder list is being made rather than during the build;
            // CreateFileBuildersForSupportFiles relies on this.
            if (!LongPathFile.Exists(sourceFilePath))
            {
                throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, "FileCopyFileBuilder can't find file at path {0}", sourceFilePath));
            }
            _sourceFilePath = sourceFilePath;
            OutputRelativeFilePath = outputRelativeFilePath;
        }

        /// <summary> Copies the given source file path to the output relative path combined with the given output folder. </summary>
        /// <returns> The task of copying the source file path. </returns>
        /// <exception cref="System.IO.IOException"> An I/O error occurs during the copy operation. </exception>
        protected override Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            // The relative output path is resolved against the folder passed at build time, so one
            // builder can write into either the temporary or the permanent folder.
            string file = LongPath.Combine(outputFolderPath, OutputRelativeFilePath);
            return ComponentTargetCompileFileHelpers.CopyFileAsync(_sourceFilePath, file);
        }

        /// <summary>
        /// Returns the name of this FileBuilder
        /// </summary>
        public override string OutputRelativeFilePath { get; }
    }
}
