using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This service adds items to the context menu of system hardware.
    /// </summary>
    public abstract class SystemHardwareContextMenuService
    {
        #region OnCreateContextMenu
        /// <summary>
        /// This method is used by viewmodels to add items to the context menu.
        /// </summary>
        /// <param name="content">The content of the shell's document.</param>
        /// <param name="args">Contains information about where the right-click occurred,
        /// along with the context menu item mapping.</param>
        /// <param name="site">The EditSite that was right-clicked.</param>
        public abstract void OnCreateContextMenu(ISystemModelContent content, CreateContextMenuRoutedEventArgs args,
            DocumentEditSite site);
        #endregion
    }

}
