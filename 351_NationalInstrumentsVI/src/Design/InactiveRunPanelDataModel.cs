/*
 * Lets a VI panel control that does not hold the document's active run panel either bring up the
 * window of the control that does, or take the run panel over. Both paths find the current holder
 * among the document's panel controls by their HasActivePanel flag and read panel state from the
 * master executable of the document's function execution service.
 */
using System.Linq;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Dock;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.VI.Design
{
    public class InactiveRunPanelDataModel
    {
        /// <summary>
        /// Uses First, so it throws if no panel control in the document has HasActivePanel set; a
        /// null flag counts as false.
        /// </summary>
        VIPanelControl ActiveVIPanelControl
        {
            get { return CurrentVIPanelControl.VIDocument.VIPanelControls.First(p => p.HasActivePanel.GetValueOrDefault()); }
        }

        VIPanelControl CurrentVIPanelControl { get; }
        
        IRuntimePanel ActivePanel
        {
            // Null when there is no execution service or its master executable is not an
            // IPanelExecutable.
            get { return (((IExecutionService)CurrentVIPanelControl.VIDocument.QueryFunctionExecutionService())?.MasterExecutable as IPanelExecutable)?.ActivePanel; }
        }

        /// <summary>
        /// Null, rather than false, when the execution service or a panel executable is
        /// unavailable.
        /// </summary>
        public bool? CanTransferToActivePanel
        {
            get { return (((IExecutionService)CurrentVIPanelControl.VIDocument.QueryFunctionExecutionService())?.MasterExecutable as IPanelExecutable)?.CanTakeOwnershipOfPanel; }
        }

        public InactiveRunPanelDataModel(VIPanelControl currentVIPanelControl)
        {
            CurrentVIPanelControl = currentVIPanelControl;
        }

        public void GoToActivePanel()
        {
            // Opens the nearest DocumentWindow ancestor; throws if the control has none.
            ActiveVIPanelControl.GetVisualAncestorsOfType<DocumentWindow>().First().Open();
        }

        public void TransferToActivePanel()
        {
            // Captured once, because ActiveVIPanelControl is recomputed from the flags and would
            // no longer find this control after its flag is cleared.
            var removeFromVIPanel = ActiveVIPanelControl;
            removeFromVIPanel.RemoveRunPanel();
            removeFromVIPanel.HasActivePanel = false;
            
            // Let the active panel return it to us.
            Log.Assert(479922869, ((FrameworkElement)ActivePanel).GetParent() == null,
                "Make sure the active panel is discconnected from visual tree.");
            // Set only after the old holder is cleared, so exactly one control is flagged when the
            // refresh runs.
            CurrentVIPanelControl.HasActivePanel = true;
            CurrentVIPanelControl.UpdateRunPanelIfRunning();
            if (!removeFromVIPanel.IsEnabled)
            {
                //make sure the runtime panel can be interacted even if no longer running.
                CurrentVIPanelControl.EnableRuntimePanel(false);
                removeFromVIPanel.EnableRuntimePanel(true);
            }
            // The former holder is refreshed last, once it no longer holds the active panel.
            removeFromVIPanel.UpdateRunPanelIfRunning();   
        }
    }
}
