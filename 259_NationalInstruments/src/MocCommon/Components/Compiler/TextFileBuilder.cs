using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A builder that builds a simple text file based on passed in content.
    /// </summary>
    public class TextFileBuilder : FileBuilder
    {
        private readonly string _outputFileContents;

        /// <summary>
        /// Instantiates a new instance of a <see cref="TextFileBuilder"/>
        /// </summary>
        /// <param name="outputFileContents">The contents that should be written to the specified output file.</param>
        /// <param name="outputRelativeFilePath">The relative output file path.</param>
        public TextFileBuilder(string outputFileContents, string outputRelativeFilePath)
        {
            // The contents are captured at construction and written unchanged on every build.
            _outputFileContents = outputFileContents;
            OutputRelativeFilePath = outputRelativeFilePath;
        }

        /// <see cref="FileBuilder.BuildInternalAsync(string, CompileCancellationToken)"/>
        protected override Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            // The relative path is joined to the build's output folder, so "out" and "a\b.txt"
            // give "out\a\b.txt". The cancellation token is not consulted.
            LongPathFile.WriteAllText(LongPath.Combine(outputFolderPath, OutputRelativeFilePath), _outputFileContents);
            // The write is synchronous, so an already finished task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <see cref="FileBuilder.OutputRelativeFilePath"/>
        public override string OutputRelativeFilePath { get; }
    }
}
