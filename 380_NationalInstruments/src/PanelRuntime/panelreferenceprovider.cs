using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Class to provide front panel runtime information to the Runtime Engine.
    /// </summary>
    [ExportPanelReferenceProviderAttribute]
    public class PanelReferenceProvider : IPanelReferenceProvider
    {
        /// <summary>
        /// Gets the panel associated with the panel executable.
        /// </summary>
        /// <param name="panelExecutable">The <see cref="IPanelExecutable"/> to get a panel reference for.</param>
        /// <returns>A <see cref="PanelReference"/> to the panel.</returns>
        public PanelReference GetPanel(IPanelExecutable panelExecutable)
        {
            // An empty default reference is returned when no running panel is found for the
            // executable or the panel has no canvas.
            PanelReference panelReference = default(PanelReference);
            FrontPanelRuntimeOwner frontPanelRuntimeOwner = ControlReferenceExports.FindPanelForVI(panelExecutable);
            if (frontPanelRuntimeOwner != null)
            {
                // The canvas lookup and reference creation run on the owner's dispatcher thread.
                // Invoke blocks until they finish, so panelReference is set before the return.
                frontPanelRuntimeOwner.Dispatcher.Invoke(() =>
                {
                    FrontPanelCanvas frontPanelCanvas = frontPanelRuntimeOwner.FindFrontPanelCanvas();
                    if (frontPanelCanvas != null)
                    {
                        panelReference = frontPanelRuntimeOwner.GetControlReferenceForControl(frontPanelCanvas);
                    }
                });
            }

            return panelReference;
        }
    }
}
