/*
 * Answers context help queries for a system document. Most queries are forwarded to the help
 * provider that the view model returns, with null or false used when that provider is null.
 * User-created documentation comes instead from the envoy of the view model's system model
 * content, and only when that content is rooted.
 */
using System.Threading.Tasks;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.ContextualHelp;

#pragma warning disable CS8618

namespace NationalInstruments.SystemDiagram.Design
{
    internal class SystemDiagramContextHelpInfoService : IContextHelpInfoService
    {
        /// <summary>
        /// It is protected so that subclasses overriding documentation retrieval can read it. It is
        /// set once, in the constructor.
        /// </summary>
        protected ISystemDocumentContentViewModel ViewModel { get; private set; }
        public SystemDiagramContextHelpInfoService(ISystemDocumentContentViewModel viewModel)
        {
            ViewModel = viewModel;
            // The setter is private and is not called elsewhere in this class, so this stays
            // false.
            ShouldClearContextHelp = false;
        }

        /// <inheritdoc cref="IContextHelpInfoService.GetHelpId()"/>
        public string GetHelpId() => ViewModelHelpProvider?.GetHelpId();

        /// <inheritdoc cref="IContextHelpInfoService.GetHelpId(UIPosition)"/>
        public string GetHelpId(UIPosition mousePosition) => ViewModelHelpProvider?.GetHelpId(mousePosition);

        /// <inheritdoc cref="IContextHelpInfoService.ContextHelpDisplayName"/>
        public string ContextHelpDisplayName => ViewModelHelpProvider?.ContextHelpDisplayName;

        /// <inheritdoc cref="IContextHelpInfoService.ElementDisplayName"/>
        public string ElementDisplayName => ViewModelHelpProvider?.ElementDisplayName;

        /// <inheritdoc cref="IContextHelpInfoService.MetadataLocator"/>
        public HelpMetadataLocator MetadataLocator => ViewModelHelpProvider?.MetadataLocator;

        /// <inheritdoc cref="IContextHelpInfoService.ProvidesContextHelp"/>
        public bool ProvidesContextHelp => ViewModelHelpProvider?.ProvidesContextHelp ?? false;

        /// <inheritdoc cref="IContextHelpInfoService.ShouldClearContextHelp"/>
        public bool ShouldClearContextHelp { get; private set; }

        /// <inheritdoc cref="IContextHelpInfoService.OverridesXmlDocumentationWithUserCreatedDocumentation"/>
        public bool OverridesXmlDocumentationWithUserCreatedDocumentation { get; protected set; }

        /// <inheritdoc cref="IContextHelpInfoService.RetrieveUserCreatedDocumentationAsync(string, UIPosition)"/>
        public virtual Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
        {
            // Don't deal with users content if we don't actually have something saved on disk that can carry the documentation.
            if (!ViewModel.SystemModelContent.IsRooted())
            {
                // Completes at once with a null string, so callers get no user documentation
                // rather than an error.
                return AsyncHelpers.NullStringCompletedTask;
            }

            // The lookup runs synchronously and its result is wrapped in an already completed
            // task.
            return Task.FromResult(EnvoyUtilities.GetSourceFileReferenceDocumentation(ViewModel.SystemModelContent.GetAssociatedEnvoy(), type));
        }

        /// <summary>
        /// The provider is fetched from the view model again on every access, so each forwarded
        /// member sees the current provider rather than one captured at construction.
        /// </summary>
        private IContextHelpInfoService ViewModelHelpProvider => ViewModel.GetContextHelpIdInfo();
    }
}
