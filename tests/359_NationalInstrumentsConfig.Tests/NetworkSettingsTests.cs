/*
 * Tests the network page's NetworkSettingsModel against the local System API service. It covers
 * reading adapters, keeping or dropping edits on refresh, saving edits, making an adapter primary,
 * and a wireless scan. Each test queues one reply per expected request with Answer, in order,
 * building the reply XML through the Target helpers. It drives the model through Run, which blocks
 * until the operation's workers complete. Read performs the first refresh most tests start from.
 * Assertions then check the model's flags and the function and tag fields the service recorded for
 * each request.
 */
using System;
using System.Linq;
using System.Threading;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.NetworkConfig.Models;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.SysConfig.SysApiExtension;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Tests;
using Xunit;
using static NationalInstruments.Config.NetworkConfig.Tests.Target;

namespace NationalInstruments.Config.NetworkConfig.Tests
{
    /// <summary>
    /// The network page's model: reading the target's adapters, saving their edits, making an adapter primary.
    /// </summary>
    public class NetworkSettingsTests
    {
        /// <summary>
        /// Ethernet and Wlan are adapter type values; TcpIpEthernet and TcpIpWlan are adapter mode
        /// values, passed as Adapter's mode argument. Wlan and TcpIpEthernet are both 2 but belong
        /// to different fields.
        /// </summary>
        private const uint Ethernet = 1, Wlan = 2, TcpIpEthernet = 2, TcpIpWlan = 32;

        /// <summary>
        /// Reads the adapters; the service answers the search with its first reply.
        /// </summary>
        private static NetworkSettingsModel Read()
        {
            var model = new NetworkSettingsModel();
            // Revert with false is the refresh that keeps unsaved edits. Its search takes the
            // first queued reply.
            OperationCompleteEventArgs read = Run(new OperationState(), state => model.Revert(state, false));
            // A failed read stops the test here, rather than later in an assertion on an empty
            // list.
            Assert.Equal(mxSysErrorCode.S_OK, read.FirstErrorOrWarning.Code);
            return model;
        }

        [Fact]
        public void Refresh_ListsTheFrontEndAdaptersAndReadsThePrimaryLock()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // The reply holds four bags: eth0 in TCP/IP Ethernet mode and primary, eth1 with
                // mode 0, the system item carrying the primary-change lock, and wlan0 in TCP/IP
                // wireless mode with its current network. eth1 and the system item are expected to
                // be left out of the adapter list.
                service.Answer("0", Bags(
                    Adapter("eth0", TcpIpEthernet, Ethernet, true),
                    Adapter("eth1", 0, Ethernet, false),
                    Prop(AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/system")
                        + Prop(SysConfigAttribute.SystemPrimaryChangeLocked, AttributeType.Bool, "1"),
                    Adapter("wlan0", TcpIpWlan, Wlan, false)
                        + Prop(SysConfigAttribute.WlanCurrentSsid, AttributeType.UnicodeString, "lab")
                        + Prop(SysConfigAttribute.WlanCurrentConnectionType, AttributeType.UnsignedInt, "1")
                        + Prop(SysConfigAttribute.WlanCurrentSecurityType, AttributeType.UnsignedInt, "0")));
                NetworkSettingsModel model = Read();

                NetworkAdapterList adapters = model.NetworkAdapters;
                Assert.Equal(new[] { "eth0", "wlan0" }, adapters.Select(adapter => adapter.RawAdapterName));
                // eth0 is marked primary in the reply and is expected to be both default and
                // primary. wlan0 is not marked primary and is not default.
                Assert.True(adapters[0].IsDefault && adapters[0].IsPrimary && !adapters[0].IsAdapterWireless);
                Assert.False(adapters[1].IsDefault);
                Assert.Equal("lab", adapters[1].WlanNetworks.SelectedNetwork.SSID);
                // The lock comes from the system item's bag, not from an adapter, and is exposed
                // on the list.
                Assert.True(adapters.IsMakePrimaryLocked);
                Assert.False(model.IsDirty);
                LocalSysApiService.Request search = service.Requests.Single();
                Assert.Equal("SearchForItemsAndProperties", search.Field("Function"));
                // Requested tags appear as hexadecimal fields with no prefix, and the first one is
                // expected to be ServiceType0.
                Assert.Equal(((int)AttributeTagID.ServiceType0).ToString("X"), search.Field("Tag_0_0"));
            }
        }

        [Fact]
        public void Refresh_KeepsTheAdaptersAndTheirUnsavedEditsUnlessReverted()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                service.Answer("0", Bags(Adapter("eth0", TcpIpEthernet, Ethernet, true), Adapter("eth1", TcpIpEthernet, Ethernet, false)));
                NetworkSettingsModel model = Read();
                NetworkAdapterSource edited = model.NetworkAdapters[1];
                // Setting a property on the adapter's bag is enough to make both the adapter and
                // the model dirty.
                edited.Bag.SetProperty(SysConfigAttribute.TcpIPv4Address0, "10.0.0.9");

                // A refresh with false keeps the very same adapter object, compared by reference,
                // together with its unsaved address.
                Run(new OperationState(), state => model.Revert(state, false));
                Assert.Same(edited, model.NetworkAdapters.Single(adapter => adapter.RawAdapterName == "eth1"));
                Assert.True(model.IsDirty);

                // Revert with true drops the edit, so the model and the edited adapter are both
                // clean again.
                Run(new OperationState(), state => model.Revert(state, true));
                Assert.False(model.IsDirty);
                Assert.False(edited.IsDirty);
            }
        }

        [Fact]
        public void Save_PersistsTheEditedAdapterThenAsksForAFullRefresh()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // Two replies are queued in order: the search for Read, then a persist answer with
                // requiresRestart="0". That answer is expected to leave RequiresReboot false and
                // to ask for a full refresh.
                service.Answer("0", Bags(Adapter("eth0", TcpIpEthernet, Ethernet, true), Adapter("eth1", TcpIpEthernet, Ethernet, false)))
                       .Answer("0", "<PersistChanges requiresRestart=\"0\"/>", "<DetailedResult/>");
                NetworkSettingsModel model = Read();
                bool dirtyRaised = false;
                // The handler ORs in each raised value, so dirtyRaised stays true once any event
                // has reported dirty.
                model.IsDirtyChanged += (sender, e) => dirtyRaised |= e.IsDirty;
                var refreshRequested = new ManualResetEventSlim();
                model.FullRefreshRequested += (sender, e) => refreshRequested.Set();
                model.NetworkAdapters[1].Bag.SetProperty(SysConfigAttribute.TcpIPv4Address0, "10.0.0.9");
                Assert.True(dirtyRaised && model.IsDirty);

                var saving = new SaveOperationState();
                // A SaveOperationState is passed so the test can read RequiresReboot after the
                // save.
                OperationCompleteEventArgs saved = Run(saving, state => model.Save(state));

                Assert.Equal(mxSysErrorCode.S_OK, saved.FirstErrorOrWarning.Code);
                Assert.False(model.IsDirty);
                Assert.False(saving.RequiresReboot);
                // FullRefreshRequested may come after the operation completes, so the test waits
                // on it instead of checking at once.
                Assert.True(refreshRequested.Wait(TimeSpan.FromSeconds(5)));
                LocalSysApiService.Request persist = service.Requests.Last();
                Assert.Equal("PersistPropertyChanges", persist.Field("Function"));
                // Tag_0 is the first persisted tag, in hexadecimal; the edited address is expected
                // first, and the body names eth1, the edited adapter.
                Assert.Equal(((int)SysConfigAttribute.TcpIPv4Address0).ToString("X"), persist.Field("Tag_0"));
                Assert.Contains("eth1", persist.Body);
            }
        }

        [Fact]
        public void Save_ThatNeedsARestart_FlagsItAndAsksForNoRefresh()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // This time the persist answer sets requiresRestart="1".
                service.Answer("0", Bags(Adapter("eth0", TcpIpEthernet, Ethernet, false)))
                       .Answer("0", "<PersistChanges requiresRestart=\"1\"/>", "<DetailedResult/>");
                NetworkSettingsModel model = Read();
                bool refreshRequested = false;
                model.FullRefreshRequested += (sender, e) => refreshRequested = true;
                model.NetworkAdapters[0].Bag.SetProperty(SysConfigAttribute.TcpIPv4Address0, "10.0.0.9");

                var saving = new SaveOperationState();
                Run(saving, state => model.Save(state));
                // The sleep gives a late FullRefreshRequested time to arrive. Without it, the
                // check below could pass only because the event had not been raised yet.
                Thread.Sleep(200);

                Assert.True(saving.RequiresReboot);
                Assert.False(refreshRequested);
            }
        }

        [Fact]
        public void SaveAndRevert_WithNothingToDoOrNoWebServer_CompleteWithoutAsking()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                var model = new NetworkSettingsModel();

                // A new model has nothing to save, and Save is expected to finish with S_FALSE.
                Assert.Equal(mxSysErrorCode.S_FALSE, Run(new OperationState(), state => model.Save(state)).FirstErrorOrWarning.Code);
                // The arguments are connected, known and running; marking the web server as not
                // known makes Revert expected to fail with E_SYSAPI_SERVER_NOT_FOUND.
                ExternalHostApp.Current.UpdateTargetState(true, false, false);
                Assert.Equal(mxSysErrorCode.E_SYSAPI_SERVER_NOT_FOUND, Run(new OperationState(), state => model.Revert(state, true)).FirstErrorOrWarning.Code);
                // Neither call reached the service.
                Assert.Empty(service.Requests);
            }
        }

        [Fact]
        public void MakePrimary_SavesTheNewPrimaryAndRollsBackWhenTheSaveFails()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // Three replies are queued in order: the read, a persist answer carrying an error
                // status and a detail, and a successful persist answer with requiresRestart="1".
                service.Answer("0", Bags(Adapter("eth0", TcpIpEthernet, Ethernet, true), Adapter("eth1", TcpIpEthernet, Ethernet, false)))
                       .Answer("80004005", "<PersistChanges/>", "<DetailedResult>refused</DetailedResult>")
                       .Answer("0", "<PersistChanges requiresRestart=\"1\"/>", "<DetailedResult/>");
                NetworkSettingsModel model = Read();
                NetworkAdapterSource eth0 = model.NetworkAdapters[0], eth1 = model.NetworkAdapters[1];

                // The first MakePrimary gets the failing answer. Primary goes back to eth0, and
                // the model is expected clean, so a failed save leaves no pending edit.
                OperationCompleteEventArgs failed = Run(new OperationState(), state => model.MakePrimary(eth1, state));
                Assert.Equal(mxSysErrorCode.E_SYSAPI_FAIL, failed.FirstErrorOrWarning.Code);
                Assert.True(eth0.IsPrimary);
                Assert.False(eth1.IsPrimary);
                Assert.False(model.IsDirty);

                // The second MakePrimary gets the successful answer, so eth1 becomes primary and
                // the model is clean once saved.
                OperationCompleteEventArgs made = Run(new OperationState(), state => model.MakePrimary(eth1, state));
                Assert.Equal(mxSysErrorCode.S_OK, made.FirstErrorOrWarning.Code);
                Assert.Equal(new[] { false, true }, new[] { eth0.IsPrimary, eth1.IsPrimary });
                Assert.False(model.IsDirty);
                // Each MakePrimary sends its own persist request, two in all.
                Assert.Equal(2, service.Requests.Count(request => request.Field("Function") == "PersistPropertyChanges"));
            }
        }

        [Fact]
        public void WirelessScan_MergesTheNetworksItSeesAndKeepsUnsavedEdits()
        {
            using (var service = new LocalSysApiService())
            {
                UseService(service);
                // Two replies: the read with wlan0 only, then the scan's bag. The scan lists three
                // networks, "lab" at quality 40 and again at 70 and one with an empty SSID at 90,
                // along with a security identity of "server".
                service.Answer("0", Bags(Adapter("wlan0", TcpIpWlan, Wlan, true)))
                       .Answer("0", "<PropertyBag>"
                    + Prop(SysConfigAttribute.WlanAvailableCount, AttributeType.UnsignedInt, "3")
                    + Network(0, "lab", 40) + Network(1, "lab", 70) + Network(2, "", 90)
                    + Prop(SysConfigAttribute.WlanSecurityIdentity, AttributeType.UnicodeString, "server")
                    + "</PropertyBag>");
                NetworkSettingsModel model = Read();
                NetworkAdapterSource wlan0 = model.NetworkAdapters[0];
                // This unsaved identity "me" should survive the scan, which returns "server" for
                // the same tag.
                wlan0.Bag.SetProperty(SysConfigAttribute.WlanSecurityIdentity, "me");
                // The manual option is the last one the scan puts back in the list.
                var scanned = new ManualResetEventSlim();
                // The handler waits for the manual option to be added back, which the comment
                // above marks as the scan's last step.
                wlan0.WlanNetworks.AvailableNetworks.CollectionChanged += (sender, e) =>
                {
                    if (e.NewItems != null && e.NewItems.Contains(WirelessNetworkOption.ManualConnectionOption))
                    {
                        scanned.Set();
                    }
                };

                SynchronizationContext saved = SynchronizationContext.Current;
                // With no context current, the scan's callbacks run on the thread that receives
                // the reply. The caller's context is restored right after starting.
                SynchronizationContext.SetSynchronizationContext(null);
                wlan0.WlanNetworks.BeginChoiceUpdate();
                SynchronizationContext.SetSynchronizationContext(saved);
                Assert.True(scanned.Wait(TimeSpan.FromSeconds(20)));

                WirelessNetworkOption lab = wlan0.WlanNetworks.AvailableNetworks.Single(option => option.SSID == "lab");
                // The two "lab" entries are expected to merge into one that carries the higher
                // quality, 70.
                Assert.Equal(70, lab.SignalQuality);
                Assert.Contains(WirelessNetworkOption.ManualConnectionOption, wlan0.WlanNetworks.AvailableNetworks);
                // The two entries are the merged "lab" and the manual option, so the network with
                // an empty SSID is expected to be left out.
                Assert.Equal(2, wlan0.WlanNetworks.AvailableNetworks.Count);
                // The scan's "server" value did not replace the unsaved edit, and the adapter is
                // still dirty.
                Assert.Equal("me", wlan0.Bag.GetProperty<string>(SysConfigAttribute.WlanSecurityIdentity));
                Assert.True(wlan0.IsDirty);
                Assert.Equal("PopulateOrRefreshProperties", service.Requests.Last().Field("Function"));
            }
        }

        /// <summary>
        /// Builds the four properties of one available network. Each tag is the entry-0 tag plus
        /// the index, so Network(1, "lab", 70) writes at WlanAvailableSsid0 + 1 and so on, with
        /// connection type 1 and security type 0 fixed.
        /// </summary>
        private static string Network(int index, string ssid, int quality)
        {
            return Prop((AttributeTagID)((int)SysConfigAttribute.WlanAvailableSsid0 + index), AttributeType.UnicodeString, ssid)
                + Prop((AttributeTagID)((int)SysConfigAttribute.WlanAvailableConnectionType0 + index), AttributeType.UnsignedInt, "1")
                + Prop((AttributeTagID)((int)SysConfigAttribute.WlanAvailableSecurityType0 + index), AttributeType.UnsignedInt, "0")
                + Prop((AttributeTagID)((int)SysConfigAttribute.WlanAvailableLinkQuality0 + index), AttributeType.UnsignedInt, quality.ToString());
        }
    }
}
