/*
 * Gives a FrontPanelRuntimeOwner that is not yet loaded a host window so its visuals get built. A
 * PanelExecutionWindow, configured from the behavior attached to the owner's canvas, is shown
 * modeless, offscreen and without activation, then laid out. Disposing the returned object
 * releases the runtime panel and closes that window. For a null or already loaded owner the
 * returned disposable does nothing, so callers can dispose the result unconditionally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;

namespace NationalInstruments.PanelRuntime
{
    internal static class VisualRendererHelper
    {
        /// <summary>
        /// Ensures that the hosted runtime owner is visualized in a window.
        /// </summary>
        public static IDisposable EnsureHostedInWindow(FrontPanelRuntimeOwner panelOwner)
        {
            if (panelOwner is not null && !panelOwner.IsLoaded)
            {
                var configurationBehavior = WindowConfigurationBehavior.GetBehavior(panelOwner.FindFrontPanelCanvas());
                var runtimeWindowedExec = new RuntimeWindowedExecution(configurationBehavior, panelOwner);
                var nestedWindow = new PanelExecutionWindow(panelOwner.ExecutableFunction, runtimeWindowedExec, null);
                nestedWindow.ShowActivated = false;
                nestedWindow.DisableAutoPositioning = true;

                WindowConfigurationBehavior.SetWindowPanel(nestedWindow, panelOwner);
                // Auto-positioning is disabled and the window is moved offscreen before it is
                // shown.
                nestedWindow.MoveOffscreen();
                nestedWindow.ShowModeless(null, null, null, panelOwner.Host);
                // Forces a layout pass so the panel is measured and arranged before the caller
                // continues.
                nestedWindow.UpdateLayout();

                return new DisposeAction(() =>
                {
                    // The runtime panel is released before the window is asked to close.
                    nestedWindow.ReleaseRuntimePanel(null);
                    nestedWindow.CloseWhenPossible();
                });
            }
            else return new DisposeAction(() => { });
        }
    }
}
