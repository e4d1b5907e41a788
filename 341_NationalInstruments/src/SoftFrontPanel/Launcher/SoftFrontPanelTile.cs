using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SoftFrontPanel.Launcher;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SoftFrontPanel.Launcher
{
    // Written new (declared in no part): a tile of the launcher's soft front panel page, one per soft front panel
    // the provider offers. The page hands it the devices discovered and removed; it keeps those the panel supports,
    // and its Open command creates the project through the page and opens the panel on them.

    /// <summary>
    /// The launcher tile of one soft front panel.
    /// </summary>
    public sealed class SoftFrontPanelTile
    {
        /// <summary>The parameter the page's new-project button passes to <see cref="Open"/> (the page control's NewProjectParameter).</summary>
        internal const string NewProjectParameter = "NewProject";

        private readonly List<ISystemModelContent> _compatibleDevices = new List<ISystemModelContent>();
        private SoftFrontPanelPluginPageViewModel _page;

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftFrontPanelTile"/> class.
        /// </summary>
        public SoftFrontPanelTile()
        {
            Open = new RelayCommand(parameter => OpenSoftFrontPanel(!NewProjectParameter.Equals(parameter)));
        }

        /// <summary>Raised when the tile has opened its panel.</summary>
        public event EventHandler SoftFrontPanelOpened;

        /// <summary>Gets the soft front panel of the tile.</summary>
        public ISoftFrontPanel SoftFrontPanel { get; private set; }

        /// <summary>Gets the discovered devices the panel supports.</summary>
        public IEnumerable<ISystemModelContent> CompatibleDevices => _compatibleDevices;

        /// <summary>Gets whether a project (other than the default one) is open.</summary>
        public bool IsProjectActive => _page?.IsProjectActive ?? false;

        /// <summary>Gets the command that opens the panel: in a new project for NewProjectParameter, else in the active one.</summary>
        public ICommand Open { get; }

        /// <summary>Sets the tile's panel and the page it is shown on.</summary>
        /// <param name="softFrontPanel">The soft front panel.</param>
        /// <param name="page">The page.</param>
        internal void Initialize(ISoftFrontPanel softFrontPanel, SoftFrontPanelPluginPageViewModel page)
        {
            SoftFrontPanel = softFrontPanel;
            _page = page;
        }

        /// <summary>Keeps a discovered device if the panel supports it.</summary>
        /// <param name="device">The device.</param>
        public void DeviceAdded(ISystemModelContent device)
        {
            if (SoftFrontPanel.IsSupportedByDevice(device) && !_compatibleDevices.Contains(device))
            {
                _compatibleDevices.Add(device);
            }
        }

        /// <summary>Forgets a device that is no longer discovered.</summary>
        /// <param name="device">The device.</param>
        public void DeviceRemoved(ISystemModelContent device)
        {
            _compatibleDevices.Remove(device);
        }

        private void OpenSoftFrontPanel(bool addToCurrent)
        {
            _page.CreateProjectFromSoftFrontPanelTemplateAsync(SoftFrontPanel, _compatibleDevices.ToList(), Enumerable.Empty<ISystemModelContent>(), addToCurrent).IgnoreAwait();
            SoftFrontPanelOpened?.Invoke(this, EventArgs.Empty);
        }
    }
}
