/*
 * Covers RTSI in two tests. The first instantiates an RTSI variant and its plain twin and compares
 * the hardware identifiers read from their metadata. The two have different product ids and the
 * same vendor id, and the RTSI variant offers reset and self-test and has one power-up state per
 * power-up line. The second, with the RtsiCables toggle on while the model is built, applies a
 * Create change with three sync reservations to a property bag. It reads back a line count and one
 * uint per line, stored at consecutive attribute tags.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// The RTSI variant of an X series USB device, as the catalog exports it and the system diagram places it.
    /// </summary>
    public class DaqRtsiTests
    {
        [Fact]
        public void TheRtsiVariantOfAUsbDeviceIsPlacedUnderItsOwnProductIdentifierBesideItsPlainTwin()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess rtsi, plain;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                rtsi = facade.Instantiate(GALTAVO635632MSRTSI_7562CatalogItem.Name);
                plain = facade.Instantiate(GALTAVO635632MS_7561CatalogItem.Name);
                transaction.Commit();
            }

            // GetMetadata is reached through ISystemModelContent, so the process is cast to that
            // interface first.
            var rtsiId = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)rtsi).GetMetadata()).HardwareIdentifier;
            var plainId = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)plain).GetMetadata()).HardwareIdentifier;
            Assert.Equal(0x7562, rtsiId.ProductId);
            Assert.Equal(0x7561, plainId.ProductId);
            Assert.Equal(plainId.VendorId, rtsiId.VendorId);
            Assert.True(rtsi.DeviceSupportsReset());
            Assert.True(rtsi.DeviceSupportsSelfTest());
            // Equal counts mean that each power-up line has exactly one state.
            Assert.Equal(rtsi.GetValue(DAQmxSymbols.DigitalPowerUpStateLines).Count, rtsi.GetValue(DAQmxSymbols.DigitalPowerUpStates).Count);
        }
        private sealed class RtsiChangeService : RtsiSystemApiResourceChangeService
        {
            /// <summary>
            /// Passes null for the first and last arguments of ApplyChangeToBag, so only the change
            /// and the bag take part.
            /// </summary>
            public void Apply(ResourceChangeDescriptor change, PropertyBag bag) => ApplyChangeToBag(null, change, bag, null);
        }

        [Fact]
        public void AnRtsiLinesReservationChoicesAreDeployedToTheDriversBagAsDistinctValues()
        {
            IFacade facade;
            // The feature is enabled only while the model is created; the cable itself is
            // instantiated after this scope has closed.
            using (NationalInstruments.FeatureToggles.FeatureToggleSupport.TemporarilyEnableFeature("SystemDesigner.FeatureToggle.ConfigureRtsiCables"))
            {
                facade = DaqDeviceChannelTests.CreateSystemModel();
            }
            IProcess cable;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                cable = facade.Instantiate(RtsiCatalogItem.Name);
                transaction.Commit();
            }
            // Three reservations are used, with None last, so that the 0 the driver receives can
            // be told apart from a missing entry.
            IReadOnlyList<SyncReservationType> lines = new[] { SyncReservationType.AutomaticLocalRouting, SyncReservationType.StaticLocalRoute, SyncReservationType.None };
            var change = ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.Create).WithContent(cable)
                .WithSymbolValueChange(DAQmxSymbols.StaticSyncReservations, lines).Build();
            var bag = new PropertyBag();

            new RtsiChangeService().Apply(change, bag);

            // The line count equals the number of reservations in the change, here 3.
            Assert.Equal(3u, (uint)bag[AttributeTag.NumSyncLines]);
            // Line i's reservation is stored at StaticSyncReservations + i, so the three lines sit
            // at tag offsets 0, 1 and 2.
            var deployed = new[] { (uint)bag[AttributeTag.StaticSyncReservations], (uint)bag[AttributeTag.StaticSyncReservations + 1], (uint)bag[AttributeTag.StaticSyncReservations + 2] };
            // None is deployed as 0u.
            Assert.Equal(new[] { (uint)SyncReservationType.AutomaticLocalRouting, (uint)SyncReservationType.StaticLocalRoute, 0u }, deployed);
            // The first line's value must differ from Explicit, Implicit and the second line's
            // value, so it cannot be merged with any of them.
            Assert.DoesNotContain(deployed[0], new[] { (uint)SyncReservationType.Explicit, (uint)SyncReservationType.Implicit, deployed[1] });
        }
    }
}
