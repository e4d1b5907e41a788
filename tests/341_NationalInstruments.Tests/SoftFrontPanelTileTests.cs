/*
 * Builds a system diagram with the host and file helpers from the persistence tests, then places a
 * target and a device under it in one committed transaction. A soft front panel tile is set up by
 * calling its nonpublic Initialize through reflection with a stub panel. The tile is then told
 * about both pieces of hardware, with the device reported twice. The stub accepts only processes
 * that have a parent, so only the device may be listed, and only once, and removing it must empty
 * the list. Initialize has to run before DeviceAdded and DeviceRemoved, since it is what gives the
 * tile its panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SoftFrontPanel.Launcher;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The soft front panel page's tile of a panel: a placed device the panel supports is listed once, however often
    /// the page reports it, a device it doesn't support is not, and a removed device goes.
    /// </summary>
    public class SoftFrontPanelTileTests
    {
        [Fact]
        public void ATileListsThePlacedDevicesItsPanelSupports()
        {
            var host = SystemDiagramPersistenceTests.NewHost();
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDiagramPersistenceTests.CreateSystemDesignFile(host, definition);
            var facade = definition.SystemModelFacade;
            IProcess target, device;
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                // With no parent argument the target is placed at the top, so the stub panel
                // refuses it; the device's parent is the target, and that is all the stub checks.
                target = facade.Instantiate(TestTargetCatalogItem.Name);
                device = facade.Instantiate(TestDeviceCatalogItem.Name, target);
                transaction.Commit();
            }
            var tile = new SoftFrontPanelTile();
            // Initialize is nonpublic, so it is found and invoked by reflection; its second
            // argument is passed as null.
            typeof(SoftFrontPanelTile).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tile, new object[] { new DeviceOnTargetPanel(), null });

            tile.DeviceAdded(target);
            tile.DeviceAdded(device);
            // Reporting the same device again checks that the tile keeps one entry per device
            // rather than one per report.
            tile.DeviceAdded(device);
            Assert.Same(device, tile.CompatibleDevices.Single());

            // Removal is checked after the duplicate report, so a single DeviceRemoved must clear
            // the device however many times it was added.
            tile.DeviceRemoved(device);
            Assert.Empty(tile.CompatibleDevices);
        }

        /// <summary>A panel that supports the devices placed under a target.</summary>
        private sealed class DeviceOnTargetPanel : ISoftFrontPanel
        {
            public string Name => "Panel";
            public string Description => string.Empty;
            public string SignalType => string.Empty;
            public ImageSource IconSmall => null;
            public ImageSource IconLarge => null;
            public bool HasInputChannels => true;
            public bool HasOutputChannels => false;
            public double Weight => 0;
            public BindingKeyword ModelDefinitionType => null;
            public string FileExtension => ".sfp";
            public string DefaultFileName => "Panel";

            /// <summary>
            /// Acceptance rests only on the process having a parent, so the test's result depends
            /// on the target being placed without one.
            /// </summary>
            public bool IsSupportedByDevice(ISystemModelContent device) => device is IProcess process && process.Parent != null;

            public Task OpenAsync(IEnumerable<ISystemModelContent> discoveredDevices, IEnumerable<ISystemModelContent> selectedDevices, Envoy parent) => Task.CompletedTask;
        }
    }
}
