// Written new: the soft front panel page's "add runtime project" tile (its class is not in the tree), with the member
// the page's template binds.
using NationalInstruments.SoftFrontPanel.Launcher;

namespace NationalInstruments.Restricted.SoftFrontPanel.Launcher
{
    /// <summary>The tile that opens a soft front panel project; it shows its label while no project is active.</summary>
    internal sealed class OpenSoftFrontPanelProjectTileViewModel
    {
        private readonly SoftFrontPanelPluginPageViewModel _page;

        public OpenSoftFrontPanelProjectTileViewModel(SoftFrontPanelPluginPageViewModel page)
        {
            _page = page;
        }

        /// <summary>Gets whether a project other than the default one is active.</summary>
        public bool IsProjectActive => _page?.IsProjectActive ?? false;
    }
}
