/*
 * Tests the list of time-synchronization sources against the local System API service. ListSources
 * queues one search reply with three sources: ptp enabled at priority 1, gps disabled with no
 * priority, and sntp enabled at priority 0. It then points the host at the service and runs
 * Revert. The tests check the sorted order and the priority buttons, then the renumbering on
 * enable, disable and swap, and finally the per-source requests that Save posts. Order prints
 * every source as Name:Priority, so one string checks the whole list.
 */
using System.Linq;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.TimeSync.Models;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Tests;
using Xunit;

namespace NationalInstruments.Config.TimeSync.Tests
{
    /// <summary>
    /// The target's time-synchronization sources: listed by priority, enabled, disabled, moved and saved.
    /// </summary>
    [Collection("Host")]
    public class TimeSyncSourceListTests
    {
        /// <summary>
        /// Property tags of a source bag. Target.Posted finds them in posted requests by their hex
        /// form.
        /// </summary>
        private const int SourceName = 0x0D211000;
        private const int SourceEnable = 0x0D212000;
        private const int SourcePriority = 0x0D213000;

        /// <summary>
        /// A null priority leaves the priority property out of the bag, as for the disabled gps
        /// source.
        /// </summary>
        private static string Source(string name, bool enabled, int? priority)
        {
            return "<PropertyBag>"
                + Target.Prop((int)AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/" + name)
                + Target.Prop(SourceName, AttributeType.UnicodeString, name)
                + Target.Prop(SourceEnable, AttributeType.Bool, enabled ? "1" : "0")
                + (priority.HasValue ? Target.Prop(SourcePriority, AttributeType.Int, priority.Value.ToString()) : "")
                + "</PropertyBag>";
        }

        /// <summary>Lists three sources; the replies to the later requests are queued behind the list's.</summary>
        private static TimeSyncSourceList ListSources(LocalSysApiService service, params string[] laterElements)
        {
            service.Answer("0", "<PropertyBags>" + Source("ptp", true, 1) + Source("gps", false, null) + Source("sntp", true, 0) + "</PropertyBags>");
            // All later elements form one reply. The service repeats its last reply, so each of
            // Save's per-source requests gets that same persist result.
            if (laterElements.Length > 0)
            {
                service.Answer("0", laterElements);
            }
            Target.UseService(service);
            var sources = new TimeSyncSourceList();
            Assert.Equal(mxSysErrorCode.S_OK, Target.Run(sources.Revert).FirstErrorOrWarning.Code);
            return sources;
        }

        private static string Order(TimeSyncSourceList sources)
        {
            return string.Join(" ", sources.Select(s => s.SourceName + ":" + s.Priority));
        }

        [Fact]
        public void Revert_ListsTheEnabledSourcesByPriorityThenTheDisabledOnes()
        {
            using (var service = new LocalSysApiService())
            {
                TimeSyncSourceList sources = ListSources(service);

                // Enabled sources come first in priority order, and the disabled one gets -1.
                // Names show capitalized although the bags hold lower case.
                Assert.Equal("Sntp:0 Ptp:1 Gps:-1", Order(sources));
                Assert.Equal(2, sources.NumEnabled);
                Assert.False(sources.IsDirty);
                // The top source cannot be elevated, and the last enabled one cannot be relegated.
                // The disabled source cannot be elevated either.
                Assert.False(sources[0].ElevatePriorityButtonIsEnabled);
                Assert.True(sources[0].RelegatePriorityButtonIsEnabled);
                Assert.True(sources[1].ElevatePriorityButtonIsEnabled);
                Assert.False(sources[1].RelegatePriorityButtonIsEnabled);
                Assert.False(sources[2].ElevatePriorityButtonIsEnabled);

                LocalSysApiService.Request search = service.Requests.Single();
                Assert.Equal("SearchForItemsAndProperties", search.Field("Function"));
                Assert.Equal("103A000", search.Field("Tag_0_0"));
                Assert.Equal("7", search.Field("Value_0_0"));
            }
        }

        [Fact]
        public void EnablingDisablingAndMovingSources_RenumberTheirPrioritiesAndSavePersistsEachSource()
        {
            using (var service = new LocalSysApiService())
            {
                TimeSyncSourceList sources = ListSources(service, "<PersistChanges requiresRestart=\"0\"/>", "<DetailedResult/>");
                int saveAt = service.Requests.Count;

                // The page's check box sets the source's general "enabled" setting.
                sources.Single(s => s.SourceName == "Gps").GeneralSettings.Single().Value = true;
                // Enabling gps gives it the next priority after the enabled sources, 2.
                Assert.Equal("Sntp:0 Ptp:1 Gps:2", Order(sources));
                Assert.True(sources.IsDirty);
                sources.Single(s => s.SourceName == "Sntp").GeneralSettings.Single().Value = false;
                // Disabling sntp drops it to -1 and moves the others up: ptp goes from 1 to 0 and
                // gps from 2 to 1.
                Assert.Equal("Ptp:0 Gps:1 Sntp:-1", Order(sources));
                Assert.Equal(2, sources.NumEnabled);
                // The page's relegate button on the first source.
                sources.SwapConsecutiveSourcesPriority(0);
                Assert.Equal("Gps:0 Ptp:1 Sntp:-1", Order(sources));

                OperationCompleteEventArgs saved = Target.Run(sources.Save);

                Assert.Equal(mxSysErrorCode.S_OK, saved.FirstErrorOrWarning.Code);
                // Each request after saveAt posts one source. Keying by the posted name gives
                // "enable/priority" per source, and ToDictionary throws if a name were posted
                // twice.
                var posted = service.Requests.Skip(saveAt)
                    .ToDictionary(r => Target.Posted(r, SourceName), r => Target.Posted(r, SourceEnable) + "/" + Target.Posted(r, SourcePriority));
                Assert.Equal("1/0", posted["gps"]);
                Assert.Equal("1/1", posted["ptp"]);
                Assert.Equal("0/-1", posted["sntp"]);
                Assert.False(sources.IsDirty);
            }
        }

        [Fact]
        public void Save_OfNoSources_CompletesAsAnInvalidArgument()
        {
            var sources = new TimeSyncSourceList();

            // An empty list has nothing to save, and Save reports E_SYSAPI_INVALIDARG instead of
            // S_OK.
            Assert.Equal(mxSysErrorCode.E_SYSAPI_INVALIDARG, Target.Run(sources.Save).FirstErrorOrWarning.Code);
        }
    }
}
