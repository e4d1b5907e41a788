using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Defines a pre-close prompt that allows third parties to prompt during close of projects in various states. Environment specific.
    /// </summary>
    public interface IPromptForProjectClose
    {
        /// <summary>
        /// Checks for close prompts to show before closing documents in a project. Consumers must pass check before
        /// the project is unloaded.
        /// </summary>
        /// <param name="project">The project</param>
        /// <returns><see cref="IPromptRequest"/>s if prompting is required prior to unload of the project, otherwise none.</returns>
        Task<IEnumerable<IPromptRequest>> CheckForClosePromptsAsync(Project project);
    }
}
