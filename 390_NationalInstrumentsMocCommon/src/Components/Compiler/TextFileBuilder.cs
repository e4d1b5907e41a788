using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <remarks>
    /// **CONSIDERED STABLE - NOT INTENDED TO BE USED BY CUSTOMER CODE**
    /// </remarks>
    public class TextFileBuilder : FileBuilder
    {
        /// <summary>
        /// Written exactly as given; the file is overwritten on every build.
        /// </summary>
        private readonly string _outputFileContents;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextFileBuilder"/> class.
        /// </summary>
        /// <param name="outputFileContents">The containing the output file.</param>
        /// <param name="outputRelativeFilePath">The output relative file path of the file.</param>
        public TextFileBuilder(string outputFileContents, string outputRelativeFilePath)
        {
            _outputFileContents = outputFileContents;
            OutputRelativeFilePath = outputRelativeFilePath;
        }

        /// <inheritdoc />
        protected override Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            // The write is synchronous and cancellation is ignored, so the returned task has
            // already completed when the file is on disk.
            LongPathFile.WriteAllText(LongPath.Combine(outputFolderPath, OutputRelativeFilePath), _outputFileContents);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override string OutputRelativeFilePath { get; }
    }
}
