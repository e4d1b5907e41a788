// Written new: declared nowhere in the tree (the panel runtime finds its proxy by the kind NationalInstruments.Controls.SubPanel);
// 273's SubPanelProxy inserts a VI's panel into it, removes it, and reads its inserted VI.
using System.Windows.Controls;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A front panel control that shows the panel of another executable inside its border. It owns the
    /// panel while it shows it, and gives it up to any other owner (a window) that asks for it.
    /// </summary>
    public class SubPanel : ContentControl, IRuntimePanelOwner
    {
        /// <summary>Gets the executable whose panel is shown, or null.</summary>
        public IPanelExecutable PanelExecutable { get; private set; }

        /// <inheritdoc />
        public bool CanReleaseRuntimePanel => true;

        /// <summary>
        /// Shows the panel of <paramref name="panelExecutable"/> in place of the one shown now. Throws
        /// RuntimePanelOwnerException when the panel's current owner won't release it.
        /// </summary>
        public void ChangePanel(IPanelExecutable panelExecutable)
        {
            ReleaseRuntimePanel(null);
            Content = panelExecutable.FindOrCreatePanel(this);
            PanelExecutable = panelExecutable;
        }

        /// <inheritdoc />
        public void ReleaseRuntimePanel(IRuntimePanelOwner newOwner)
        {
            Content = null;
            PanelExecutable = null;
        }
    }
}
