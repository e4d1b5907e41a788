using System.Collections.Generic;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Defines a pre-close prompt that allows third parties to prompt during close of documents in various states. Environment specific.
    /// </summary>
    public interface IPromptForDocumentClose
    {
        /// <summary>
        /// Checks for close prompts to show before closing a document. Consumers must pass check before
        /// document is unloaded.
        /// </summary>
        /// <param name="document">The document</param>
        /// <returns><see cref="IPromptRequest"/>s if prompting is required prior to unload of the document, otherwise none.</returns>
        Task<IEnumerable<IPromptRequest>> CheckForClosePromptsAsync(Document document);
    }
}
