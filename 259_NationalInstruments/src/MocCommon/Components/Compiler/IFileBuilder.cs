using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Builds a single output file.
    /// </summary>
    public interface IFileBuilder
    {
        /// <summary>
        /// Builds the file into the given output folder.
        /// </summary>
        /// <param name="outputFolderPath">The output folder path.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task.</returns>
        Task BuildAsync(string outputFolderPath, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Gets the path of the output file relative to the output folder.
        /// </summary>
        string OutputRelativeFilePath { get; }
    }
}
