/*
 * Finds the front panel that belongs to a panel executable and returns a panel reference to its
 * canvas control. It returns the default PanelReference when no panel or canvas is found.
 */
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    [ExportPanelReferenceProvider]
    public class PanelReferenceProvider : IPanelReferenceProvider
    {
        public PanelReference GetPanel(IPanelExecutable panelExecutable)
        {
            var panelReference = default(PanelReference);
            FrontPanelRuntimeOwner panelWindowViewModel = null;
            panelWindowViewModel = ControlReferenceExports.FindPanelForVI(panelExecutable);

            if (panelWindowViewModel != null)
            {
                // Dispatcher.Invoke runs the lookup on the panel's dispatcher thread and waits for
                // it to finish, so panelReference is assigned before the method returns.
                panelWindowViewModel.Dispatcher.Invoke(
                    () =>
                    {
                        var panel = panelWindowViewModel.FindFrontPanelCanvas();
                        if (panel != null)
                        {
                            panelReference = panelWindowViewModel.GetControlReferenceForControl(panel);
                        }
                    });
            }

            return panelReference;
        }
    }
}
