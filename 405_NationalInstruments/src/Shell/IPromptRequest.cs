using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Represents a request to prompt for an operation to support dirty models/clean models + OOC environment specific concepts.
    /// </summary>
    public interface IPromptRequest
    {
        /// <summary>
        /// Gets the title of the prompt.
        /// </summary>
        string PromptTitle { get; }

        /// <summary>
        /// Gets the message of the prompt.
        /// </summary>
        string PromptMessage { get; }

        /// <summary>
        /// Gets items required for presenting the prompt.
        /// </summary>
        IEnumerable<Envoy> PromptRequiredItems { get; }

        /// <summary>
        /// Gets the resoltion options for the request.
        /// </summary>
        IEnumerable<IPromptResolutionOption> ResolutionOptions { get; }
    }
}
