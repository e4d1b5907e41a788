/*
 * Tests the system page's SystemSettingsModel against the local System API service, and the
 * address list and string property models on their own. The file has its own copies of the Prop,
 * Bags, UseService and Run helpers. Here Bags expects items already wrapped by Item, UseService
 * also clears the host's RequiresReboot, and Run creates a plain OperationState. SystemItem builds
 * the item at the "system" URI with a service count of 2 and two service types, then appends any
 * extra properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.SysConfig.Models;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Config.SysConfig.Tests
{
    /// <summary>
    /// The system page's model against a System API service on the loopback interface: reading the target's system
    /// item and its modules, saving the system item's edits.
    /// </summary>
    public class SystemSettingsTests
    {
        /// <summary>
        /// These tags are cast from raw values. UserData1 carries the system item's edits, and the
        /// other three build the adapter bags in the address list test.
        /// </summary>
        private const AttributeTagID UserData1 = (AttributeTagID)0x0D127000;
        private const AttributeTagID TcpIPv4Address0 = (AttributeTagID)0x0D107000;
        private const AttributeTagID AdapterMode = (AttributeTagID)0x0D102000;
        private const AttributeTagID AdapterType = (AttributeTagID)0x0D12C000;

        private static string Prop(AttributeTagID tag, AttributeType type, string value)
        {
            return string.Format("<Property tag=\"{0:X}\" type=\"{1:X}\">{2}</Property>", (int)tag, (int)type, value);
        }

        private static string Item(string name, params string[] properties)
        {
            // Every item starts with its URI under "//localhost/nisyscfg/", followed by the given
            // properties.
            return "<PropertyBag>" + Prop(AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/" + name) + string.Concat(properties) + "</PropertyBag>";
        }

        private static string SystemItem(params string[] properties)
        {
            // NumberOfServices says two, matching the entries at ServiceType0 and ServiceType0 +
            // 1.
            return Item("system", new[]
            {
                Prop(AttributeTagID.NumberOfServices, AttributeType.UnsignedInt, "2"),
                Prop(AttributeTagID.ServiceType0, AttributeType.UnsignedInt, ((uint)ServiceType.mDnsNiHttp).ToString()),
                Prop(AttributeTagID.ServiceType0 + 1, AttributeType.UnsignedInt, ((uint)ServiceType.LocalSystem).ToString()),
            }.Concat(properties).ToArray());
        }

        private static string Bags(params string[] items)
        {
            return "<PropertyBags>" + string.Concat(items) + "</PropertyBags>";
        }

        private static void UseService(LocalSysApiService service)
        {
            ExternalHostApp.Current.TargetHostUri = new Uri("http://127.0.0.1:" + service.Port + "/");
            ExternalHostApp.Current.SysApiFramework.ServerPort = service.Port;
            ExternalHostApp.Current.UpdateTargetState(true, true, true);
            // RequiresReboot is cleared because the host is shared and the save test expects its
            // own save to set it.
            ExternalHostApp.Current.RequiresReboot = false;
        }

        private static OperationCompleteEventArgs Run(Action<OperationState> start)
        {
            OperationCompleteEventArgs result = null;
            var done = new ManualResetEventSlim();
            var state = new OperationState();
            state.AllWorkersComplete += (sender, e) =>
            {
                result = e;
                done.Set();
            };
            SynchronizationContext saved = SynchronizationContext.Current;
            // As in Target.Run, no context is current while start runs, so the completion is not
            // posted back to this blocked thread.
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                start(state);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(saved);
            }
            Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "The operation did not complete.");
            return result;
        }

        [Fact]
        public void Refresh_ReadsTheSystemItemAndTheModulesInItsSlots()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // The reply lists a chassis with 4 slots, a module in slot 1, two modules in slot
                // 3, and the system item among them. Slots 1 and 3 are taken, leaving 2 of 4
                // empty, so the second module in slot 3 is expected not to take another slot.
                service.Answer("0", Bags(
                    Item("chassis", Prop(AttributeTagID.ProvidesNumSlots, AttributeType.UnsignedInt, "4")),
                    Item("mod1", Prop(AttributeTagID.SlotNumber, AttributeType.Int, "1")),
                    SystemItem(Prop(UserData1, AttributeType.UnicodeString, "rack 2")),
                    Item("mod3", Prop(AttributeTagID.SlotNumber, AttributeType.Int, "3")),
                    Item("mod3b", Prop(AttributeTagID.SlotNumber, AttributeType.Int, "3"))));
                var model = new SystemSettingsModel();
                bool modulesRead = false;
                model.ModuleInformationChanged += (sender, e) => modulesRead = true;

                // The read is expected to raise ModuleInformationChanged and to fill the settings
                // from the system item, which is not first in the list.
                OperationCompleteEventArgs read = Run(state => model.Revert(state, false));

                Assert.Equal(mxSysErrorCode.S_OK, read.FirstErrorOrWarning.Code);
                Assert.False(model.IsUnavailable);
                Assert.True(modulesRead);
                Assert.Equal(4, model.NumberOfSlots);
                Assert.Equal(2, model.NumberOfEmptySlots);
                Assert.Equal("rack 2", model.Settings.Bag.GetProperty<string>(UserData1));
                Assert.False(model.IsDirty);
            }
        }

        [Fact]
        public void Refresh_WithoutTheSystemItemOrATarget_LeavesTheSettingsUnavailable()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // The only item is a module, with no system item, so the settings are expected to
                // stay unavailable with a slot count of 0.
                service.Answer("0", Bags(Item("mod1", Prop(AttributeTagID.SlotNumber, AttributeType.Int, "1"))));
                var model = new SystemSettingsModel();

                Run(state => model.Revert(state, false));
                Assert.True(model.IsUnavailable);
                Assert.Equal(0, model.NumberOfSlots);

                // With the target marked not connected, Revert is expected to return S_FALSE
                // without sending anything, so the service still holds only the first request.
                ExternalHostApp.Current.UpdateTargetState(false, true, true);
                Assert.Equal(mxSysErrorCode.S_FALSE, Run(state => model.Revert(state, false)).FirstErrorOrWarning.Code);
                Assert.Single(service.Requests);
            }
        }

        [Fact]
        public void Save_PersistsTheEditsAndFlagsARequiredRestart()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // Two replies: the read of a bare system item, then a persist answer asking for a
                // restart.
                service.Answer("0", Bags(SystemItem()))
                       .Answer("0", "<PersistChanges requiresRestart=\"1\"/>", "<DetailedResult/>");
                var model = new SystemSettingsModel();
                Run(state => model.Revert(state, false));
                var dirty = new List<bool>();
                // Subscribing after the read records only the edit and the save: true when the bag
                // changes, then false once it is saved.
                model.IsDirtyChanged += (sender, e) => dirty.Add(e.IsDirty);
                model.Settings.Bag.SetProperty(UserData1, "rack 3");

                OperationCompleteEventArgs saved = Run(model.Save);

                Assert.Equal(mxSysErrorCode.S_OK, saved.FirstErrorOrWarning.Code);
                Assert.Equal(new[] { true, false }, dirty);
                // The restart request is carried over to the shared host, which UseService cleared
                // at the start.
                Assert.True(ExternalHostApp.Current.RequiresReboot);
                LocalSysApiService.Request persist = service.Requests.Last();
                Assert.Equal("PersistPropertyChanges", persist.Field("Function"));
                Assert.Equal(((int)UserData1).ToString("X"), persist.Field("Tag_0"));
                // A second save with nothing changed is expected to succeed without a request, so
                // the service saw two in total.
                Assert.Equal(mxSysErrorCode.S_OK, Run(model.Save).FirstErrorOrWarning.Code);
                Assert.Equal(2, service.Requests.Count);
            }
        }

        [Fact]
        public void InitialSystemBag_IsShownAsReadNotAsAnEdit()
        {
            var model = new SystemSettingsModel();

            // The initial bag's values are shown without marking the model dirty, whereas
            // SetProperty on the bag does mark it.
            model.SetInitialDisplayedSystemBag("<PropertyBag>" + Prop(UserData1, AttributeType.UnicodeString, "rack 1") + "</PropertyBag>");

            Assert.Equal("rack 1", model.Settings.Bag.GetProperty<string>(UserData1));
            Assert.False(model.IsDirty);
        }

        [Fact]
        public void AddressList_KeepsTheAddressesOfTcpIpAdaptersOnly()
        {
            // Builds an adapter bag with only its mode, type and first IPv4 address.
            Func<uint, uint, string, SysPropertyBag> adapter = (mode, type, address) =>
            {
                var bag = new SysPropertyBag();
                bag.SetProperty(AdapterMode, mode);
                bag.SetProperty(AdapterType, type);
                bag.SetProperty(TcpIPv4Address0, address);
                return bag;
            };
            var list = new AddressListModel();
            // Before any Update, the list holds one placeholder entry reading "Loading...".
            Assert.Equal("Loading...", list.IPAddresses.Single().IPAddress);

            // Four adapters: mode 2 with type 1, mode 32 with type 2, mode 4, and mode 2 | 32
            // (34). Only the first two are expected, so neither mode 4 nor the combined 34 is
            // kept, and types 1 and 2 give the captions Ethernet and Wireless.
            list.Update(new List<SysPropertyBag> { adapter(2, 1, "10.0.0.2"), adapter(32, 2, "10.0.0.3"), adapter(4, 1, "10.0.0.4"), adapter(2 | 32, 1, "10.0.0.5") });

            Assert.Equal(new[] { "10.0.0.2 Ethernet", "10.0.0.3 Wireless" }, list.IPAddresses.Select(item => item.IPAddress + " " + item.AdapterCaption));
            list.Update(new List<SysPropertyBag>());
            // After an empty update there is nothing to show. Setting a placeholder text makes the
            // list present again.
            Assert.False(list.IsPresent);
            list.PlaceHolderText = "0.0.0.0";
            Assert.True(list.IsPresent);
        }

        [Fact]
        public void StringProperty_ShowsTheTextOfItsLoadState()
        {
            var property = new StringPropertyModel { NormalString = "" };
            var shown = new Dictionary<LoadState, string>();
            // Each LoadState value is applied in turn and its shown text recorded.
            foreach (LoadState state in Enum.GetValues(typeof(LoadState)))
            {
                property.LoadState = state;
                shown[state] = property.Value;
            }

            Assert.Equal("Loading...", shown[LoadState.Loading]);
            Assert.Equal("Unavailable", shown[LoadState.Unavailable]);
            Assert.Equal("Not applicable", shown[LoadState.Simulated]);
            Assert.Equal("", shown[LoadState.Normal]);
            property.NormalString = "cRIO";
            property.LoadState = LoadState.Unavailable;
            // With a non-empty NormalString, that string is shown even when Unavailable, whereas
            // the empty string gave "Unavailable" above.
            Assert.Equal("cRIO", property.Value);
        }
    }
}
