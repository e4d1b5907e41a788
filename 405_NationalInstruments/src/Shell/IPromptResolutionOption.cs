using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Represents a resolution option of a <see cref="IPromptRequest"/>.
    /// </summary>
    public interface IPromptResolutionOption
    {
        /// <summary>
        /// Gets the name option.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Handles the selection for a given <see cref="Envoy"/>.
        /// </summary>
        /// <param name="itemToProcess">The item to process.</param>
        /// <returns><c>True</c> if handled.</returns>
        Task<bool> HandleSelectionAsync(Envoy itemToProcess);
    }
}
