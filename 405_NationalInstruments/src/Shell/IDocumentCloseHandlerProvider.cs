using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // The document close-handler contract (declared nowhere in the tree; written from its callers, 325's
    // close handler provider): only the members they use.

    /// <summary>
    /// Provides the close handlers of a document that is about to close (exported under this contract).
    /// </summary>
    public interface IDocumentCloseHandlerProvider
    {
        /// <summary>Gets the handlers that must run (or prompt) before the document closes; none when it may simply close.</summary>
        Task<IEnumerable<ICloseHandler>> GetCloseHandlersAsync(Document document);
    }

    /// <summary>
    /// A handler that runs, or prompts for, an action on some envoys before their document closes.
    /// </summary>
    public interface ICloseHandler
    {
        /// <summary>Gets the prompt shown to the user.</summary>
        ClosePromptContent PromptContent { get; }

        /// <summary>Gets the envoys the handler acts on.</summary>
        IEnumerable<Envoy> EnvoysToHandle { get; }

        /// <summary>Gets the action taken on an envoy when no prompt is shown; it answers whether the close may go on.</summary>
        Func<Envoy, Task<bool>> DefaultCloseHandler { get; }

        /// <summary>Gets the order of the handler: lower weights run first.</summary>
        double Weight { get; }
    }

    /// <summary>
    /// The title, message and options of a close prompt.
    /// </summary>
    public class ClosePromptContent
    {
        /// <summary>Creates the prompt content.</summary>
        public ClosePromptContent(string title, string message, params IPromptResolutionOption[] resolutionOptions)
        {
            Title = title;
            Message = message;
            ResolutionOptions = resolutionOptions;
        }

        /// <summary>Gets the prompt's title.</summary>
        public string Title { get; }

        /// <summary>Gets the prompt's message.</summary>
        public string Message { get; }

        /// <summary>Gets the options the user can choose.</summary>
        public IEnumerable<IPromptResolutionOption> ResolutionOptions { get; }
    }

    /// <summary>
    /// A prompt option: its name and the action it takes on an envoy.
    /// </summary>
    public class PromptResolutionOption : IPromptResolutionOption
    {
        private readonly Func<Envoy, Task<bool>> _handleSelectionAsync;

        /// <summary>Creates the option.</summary>
        public PromptResolutionOption(string name, Func<Envoy, Task<bool>> handleSelectionAsync)
        {
            Name = name;
            _handleSelectionAsync = handleSelectionAsync;
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public Task<bool> HandleSelectionAsync(Envoy itemToProcess) => _handleSelectionAsync(itemToProcess);
    }
}
