using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Dock;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <exclude />
    public class InactiveRunPanelDataModel
    {
        /// <summary>
        /// Gets an instance of <see cref="VIPanelControl"/> from <see cref="CurrentVIPanelControl.VIDocument"/>
        /// that has an active Panel.
        /// </summary>
        private VIPanelControl ActiveVIPanelControl
        {
            // First throws if no panel control of the document reports an active panel; a null
            // HasActivePanel counts as inactive.
            get
            {
                return
                  CurrentVIPanelControl.VIDocument.VIPanelControls.First(
                    panel => panel.HasActivePanel.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Gets the current <see cref="VIPanelControl"/>.
        /// </summary>
        private VIPanelControl CurrentVIPanelControl { get; }

        /// <summary>
        /// Gets the Active Panel.
        /// </summary>
        private IRuntimePanel ActivePanel
        {
            get
            {
                // Both the execution service and its master executable may be absent, so the chain
                // yields null instead of throwing.
                var masterExecutableGeneric = (CurrentVIPanelControl.VIDocument.QueryExecutionService())?.MasterExecutableFunction;

                var masterExecutable = masterExecutableGeneric as IPanelExecutable;

                return masterExecutable?.ActivePanel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether transfer to active panel is enabled.
        /// </summary>
        public bool? CanTransferToActivePanel
        {
            // Null means there is no panel-capable executable to ask, which callers must treat
            // separately from false.
            get
            {
                var masterExecutableGeneric = (CurrentVIPanelControl.VIDocument.QueryExecutionService())?.MasterExecutableFunction;

                var masterExecutable = masterExecutableGeneric as IPanelExecutable;

                return masterExecutable?.CanTakeOwnershipOfPanel;
            }
        }

        /// <summary>
        /// Creates an instance of InactiveRunPanelModel.
        /// </summary>
        /// <param name="currentVIPanelControl">The intial vi panel control</param>
        public InactiveRunPanelDataModel(VIPanelControl currentVIPanelControl)
        {
            // Keep a reference to the original.
            this.CurrentVIPanelControl = currentVIPanelControl;
        }

        /// <summary>
        /// Navigate to the current active panel.
        /// </summary>
        public void GoToActivePanel()
        {
            // Opens the document window that hosts the active panel; throws if that control is not
            // inside a DocumentWindow.
            this.ActiveVIPanelControl.GetVisualAncestorsOfType<DocumentWindow>().First().Open();
        }

        /// <summary>
        /// Transfer the control to the current active panel.
        /// </summary>
        public void TransferToActivePanel()
        {
            // Captured once, because clearing HasActivePanel below would make the property find a
            // different control or throw.
            var activeVIPanelControl = this.ActiveVIPanelControl;

            // Remove and disconnect the panel.
            activeVIPanelControl.RemoveRunPanel();
            // Cleared before the current control is marked, so at most one control of the document
            // claims the active panel.
            activeVIPanelControl.HasActivePanel = false;

            // The run panel must be detached from its old parent before the current control can
            // host it, since a WPF element has only one visual parent.
            Log.Assert(479922869, ((FrameworkElement)ActivePanel).GetParent() == null, "Make sure the active panel is discconnected from visual tree.");

            // Set the current panel to be the active panel.
            this.CurrentVIPanelControl.HasActivePanel = true;

            // Update runpanel.
            this.CurrentVIPanelControl.UpdateRunPanelIfRunning();

            // A disabled old owner means the enabled states are swapped, so the new owner is
            // disabled and the old one re-enabled.
            if (!activeVIPanelControl.IsEnabled)
            {
                this.CurrentVIPanelControl.EnableRuntimePanel(false);
                activeVIPanelControl.EnableRuntimePanel(true);
            }

            // Update runpanel
            activeVIPanelControl.UpdateRunPanelIfRunning();
        }
    }
}
