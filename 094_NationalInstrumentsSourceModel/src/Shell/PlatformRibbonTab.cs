using System.Diagnostics.CodeAnalysis;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// PlatformRibbonTab encapsulates UI extensions on ribbon. It is intended as a namespace for the static
    /// extension methods.
    /// </summary>
    public static class PlatformRibbonTab
    {
        /// <summary>
        /// Switch to ribbon contextual tab group and selects a ribbon tab and selects it.
        /// </summary>
        /// <param name="context">The context which hosts tabs</param>
        /// <param name="tab">The tab to be activated</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO - I don't know why this has to be this way")]
        public static void SwitchToContext(this RibbonContextualTabGroup context, RibbonTab tab)
        {
            // The contextual group is activated first so its tabs exist before one is selected.
            context.Activate(Divelements.SandRibbon.EditingContextActivateMode.SwitchTo);
            // With the ribbon minimized the tab is left unselected, so the ribbon does not expand
            // on its own.
            if (!context.Ribbon.IsMinimized)
                context.Ribbon.SelectedTab = tab;
        }

        /// <summary>
        /// Perform an extension method that permits the same Activate call on Silverlight and WPF.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Common class for WPF / SL")]
        public static void ActivateContext(this RibbonContextualTabGroup context, bool activate, bool switchTo)
        {
            if (activate)
            {
                // Only switchTo brings the context's tabs to the front; the default mode activates
                // the context without switching.
                if (switchTo)
                    context.Activate(Divelements.SandRibbon.EditingContextActivateMode.SwitchTo);
                else
                    context.Activate(Divelements.SandRibbon.EditingContextActivateMode.Default);
            }
            else
                context.Deactivate();
        }
    }

}
