/*
 * Hosts the test panel inside a document editor. On initialize it builds a
 * TestPanelContainerControl from three inputs: the document's node view model, the edit view
 * model's service provider and the creation info's launch settings. It then hands the container's
 * view model back to the edit view model. Activation and deactivation update an active flag. On
 * activation, a lowest-priority UI activity opens the document configuration pane, but only if the
 * control is still loaded, visible and active when that activity runs. Cleanup closes the
 * container view model.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.TestPanel.Design;
using NationalInstruments.Shell;
using NationalInstruments.Design;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Document Edit control for the test panel document.
    /// </summary>
    internal class TestPanelDocumentEditControl : DocumentEditControl
    {
        /// <summary>
        /// The unique ID of this control.
        /// </summary>
        public new const string UniqueId = "NI.TestPanelDocumentEditor";

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();

            // From the document, grab the node view model to display the test panel for.
            var nodeViewModel = ((TestPanelDocument)Document).NodeViewModel;

            var serviceProvider = ((TestPanelDocumentEditControlViewModel)ViewModel).ServiceProvider;
            var testPanelDocumentInfo = ViewModel.CreationInfo as TestPanelDocumentEditControlCreationInfo;

            var containerControl = new TestPanelContainerControl(EditSite,
                nodeViewModel,
                serviceProvider,
                testPanelDocumentInfo.LaunchSettings);
            Content = containerControl;
            ((TestPanelDocumentEditControlViewModel)ViewModel).ContainerViewModel = containerControl.DataContext as TestPanelContainerViewModel;
        }

        /// <inheritdoc />
        protected override void OnCleanup()
        {
            // Clearing the flag first keeps a still-pending tool-window activity from opening the
            // pane once cleanup has begun.
            _isActive = false;
            ((TestPanelDocumentEditControlViewModel)ViewModel).ContainerViewModel.Close();
            base.OnCleanup();
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            _isActive = true;
            ShowDocumentToolWindowOnOpen();
        }

        private void ShowDocumentToolWindowOnOpen()
        {
            // The flag is set only after the pane actually opens, so every activation before that
            // schedules another attempt.
            if (!_documentToolWindowInitialized)
            {
                AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriorityToken.LowestPriority, "Open document configuration pane", () =>
                {
                    ShowDocumentToolWindow();
                }));
            }
        }

        private void ShowDocumentToolWindow()
        {
            // The scheduled activity can run after the control was hidden, unloaded or
            // deactivated; then nothing opens and the flag stays false.
            if (IsLoaded && IsVisible && _isActive)
            {
                EditSite.RootEditSite.ShowToolWindow(DocumentConfigurationPaneWindowType.WindowId, true);
                _documentToolWindowInitialized = true;
            }
        }

        /// <inheritdoc />
        protected override void OnDeactivate()
        {
            _isActive = false;
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            ((TestPanelDocumentEditControlViewModel)ViewModel).CreateCommandContent(context);
        }

        private bool _isActive;
        private bool _documentToolWindowInitialized;
    }
}
