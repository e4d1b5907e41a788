using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// This class will delegate the <see cref="IContextHelpInfoService"/> properties and methods that it 
    /// does not implement by querying its system content's dynamic content service for the 
    /// <see cref="IContextHelpInfoService"/> implementation.
    /// </summary>
    public class SystemDiagramContextHelpInfoService : IContextHelpInfoService
    {
        /// <summary>
        /// The meta-diagram view model.
        /// </summary>
        protected ISystemDocumentContentViewModel ViewModel { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="SystemDiagramContextHelpInfoService"/> with the specified view model. This
        /// will automatically be associated with the meta-diagram view model on view model creation.
        /// </summary>
        /// <param name="viewModel">The view model to associate this context help service with.</param>
        public SystemDiagramContextHelpInfoService(ISystemDocumentContentViewModel viewModel)
        {
            ViewModel = viewModel;
            // Always false here; the setter is private, so this class never clears the help
            // window.
            ShouldClearContextHelp = false;
        }

        /// <summary>
        /// Retrieves the help ID by querying the source diagram's dynamic content service.
        /// </summary>
        /// <returns>Help ID from the dynamic content service. <c>Null</c> if none exists.</returns>
        public string GetHelpId()
        {
            // Every help member asks the view model again on each call, so the values follow the
            // current content; a missing help info gives null.
            return ViewModel.GetContextHelpIdInfo()?.GetHelpId();
        }

        /// <summary>
        /// Retrieves the help ID by querying the source diagram's dynamic content service.
        /// </summary>
        /// <param name="mousePosition">The mouse position at the time of the request.</param>
        /// <returns>Help ID from the dynamic content service. <c>Null</c> if none exists.</returns>
        public string GetHelpId(UIPosition mousePosition)
        {
            return ViewModel.GetContextHelpIdInfo()?.GetHelpId(mousePosition);
        }

        /// <summary>
        /// Retrieves the display name by querying the source diagram's dynamic content service. The display name will 
        /// be empty string if this View doesn't have a representative helpID. There should always
        /// be a helpID for each View. 
        /// </summary>
        public string ContextHelpDisplayName
        {
            get { return ViewModel.GetContextHelpIdInfo()?.ContextHelpDisplayName; }
        }

        /// <summary>
        /// Retrieves the display name by querying the source diagram's dynamic content service.
        /// </summary>
        public string ElementDisplayName
        {
            get { return ViewModel.GetContextHelpIdInfo()?.ElementDisplayName; }
        }

        /// <summary>
        /// Retrieves the metadata info locator by querying the source diagram's dynamic content service.
        /// </summary>
        public HelpMetadataLocator MetadataLocator
        {
            get { return ViewModel.GetContextHelpIdInfo()?.MetadataLocator; }
        }

        /// <summary>
        /// Retrieves whether Context Help is provided by querying the source diagram's dynamic content service.
        /// </summary>
        public bool ProvidesContextHelp
        {
            // With no help info, false is returned, meaning this view offers no context help.
            get { return ViewModel.GetContextHelpIdInfo()?.ProvidesContextHelp ?? false; }
        }

        /// <summary>
        /// Gets whether context help should clear the help window window and update the tab window.
        /// Alert dialogs should not be shown in context help tab titles, and their help shouldn't
        /// disappear when the titles are clicked.
        /// </summary>
        public bool ShouldClearContextHelp { get; private set; }

        /// <summary>
        /// Gets whether to load the user created documentation even if there's documentation from another source.
        /// </summary>
        public bool OverridesXmlDocumentationWithUserCreatedDocumentation { get; protected set; }

        /// <inheritdoc/>
        public virtual Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
        {
            // Content that is not rooted has no envoy to ask. Null is returned here, not a
            // completed task, so callers must check before awaiting.
            if (!ViewModel.SystemModelContent.IsRooted())
            {
                return null;
            }

            // Runs synchronously and wraps the result in a completed task; the documentation
            // lookup is keyed only by type, and mousePosition is not used.
            return Task.FromResult(ViewModel.SystemModelContent.GetAssociatedEnvoy().GetSourceFileReferenceDocumentation(type));
        }
    }
}
