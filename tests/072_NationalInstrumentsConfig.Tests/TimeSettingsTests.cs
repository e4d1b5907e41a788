/*
 * Tests the time-settings page model TimeSettings and its time conversions against a local System
 * API service that answers with queued XML replies. Target.UseService points the shared host link
 * at the service. Target.Prop and Target.Stamp build the property XML the replies carry, and
 * Target.Posted reads posted fields back out of recorded requests. Target.Run starts Revert or
 * Save and blocks until the operation's workers complete. Each test reads the settings first, then
 * edits and saves, and checks both the model's state and the requests the service recorded.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.TimeSync;
using NationalInstruments.Config.TimeSync.Models;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Tests;
using Xunit;

namespace NationalInstruments.Config.TimeSync.Tests
{
    /// <summary>
    /// The pages share the host link (ExternalHostApp.Current), so their tests run one at a time.
    /// </summary>
    [CollectionDefinition("Host")]
    public class HostCollection
    {
    }

    /// <summary>
    /// Helpers shared by the time-sync test classes of this namespace. The tag constants are
    /// property tags that Prop writes in hex.
    /// </summary>
    internal static class Target
    {
        public const int CurrentTime = 0x0D11F000;
        public const int TimeZone = 0x0D120000;
        public const int CurrentTimeOffset = 0x0D12B000;

        /// <summary>
        /// Points the host link at the service: the System API requests go to its port, the
        /// time-source plug-in downloads to a closed port of the same machine.
        /// </summary>
        public static void UseService(LocalSysApiService service)
        {
            // Binding to port 0 lets the OS pick a free port. Stopping the listener at once leaves
            // a port that nothing listens on, and TargetHostUri then points at it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ExternalHostApp.Current.TargetHostUri = new Uri("http://127.0.0.1:" + closedPort + "/");
            ExternalHostApp.Current.SysApiFramework.ServerPort = service.Port;
            // The target is marked connected and the reboot flag is cleared, because one save test
            // sets it on the shared host and later tests assert it.
            ExternalHostApp.Current.SysApiFramework.IsTargetConnected = true;
            ExternalHostApp.Current.RequiresReboot = false;
        }

        public static string Prop(int tag, AttributeType type, string value)
        {
            // Tag and type are written in uppercase hex without a prefix, so tag 0x0D120000
            // becomes "D120000". The value is inserted as given, without XML escaping.
            return string.Format("<Property tag=\"{0:X}\" type=\"{1:X}\">{2}</Property>", tag, (int)type, value);
        }

        /// <summary>A whole-second UTC time as the service writes it: seconds since 1904 in the high words.</summary>
        public static string Stamp(DateTime utc)
        {
            // Fractions of a second are cut off. For example, 1904-01-01 00:00:01 UTC gives 1
            // second and the string "0 0 1 0": low 32 bits first, then high.
            ulong seconds = (ulong)(utc - new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            return string.Format("0 0 {0:X} {1:X}", (uint)seconds, (uint)(seconds >> 32));
        }

        /// <summary>The value posted for a property of the saved bag.</summary>
        public static string Posted(LocalSysApiService.Request request, int tag)
        {
            // Walks Tag_0_0, Tag_0_1 and so on until a field is missing, comparing each with the
            // tag in uppercase hex. It returns the matching Value_0_i, or null when the tag was
            // not posted.
            for (int i = 0; request.Field("Tag_0_" + i) != null; i++)
            {
                if (request.Field("Tag_0_" + i) == tag.ToString("X"))
                {
                    return request.Field("Value_0_" + i);
                }
            }
            return null;
        }

        /// <summary>Starts an operation of a model and waits until all its workers are complete.</summary>
        public static OperationCompleteEventArgs Run(Action<OperationState> start)
        {
            // TrySetResult keeps a second AllWorkersComplete event from throwing on the already
            // completed task.
            var done = new TaskCompletionSource<OperationCompleteEventArgs>();
            var state = new OperationState();
            state.AllWorkersComplete += (sender, e) => done.TrySetResult(e);
            // The synchronization context is cleared while the operation starts, so continuations
            // captured there do not post back to the caller's context, which this thread then
            // blocks in Wait. The saved context is restored even if start throws.
            SynchronizationContext saved = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                start(state);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(saved);
            }
            // A timeout of 20 seconds fails the test instead of hanging it.
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(20)), "The operation did not complete.");
            return done.Task.Result;
        }
    }

    /// <summary>
    /// The date, time and time zone of the target: read, edited and saved through the System API.
    /// </summary>
    [Collection("Host")]
    public class TimeSettingsTests
    {
        /// <summary>
        /// The target's clock in UTC. The read reply pairs it with an offset of 3600 seconds.
        /// </summary>
        private static readonly DateTime TargetTime = new DateTime(2020, 3, 1, 10, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Reads the settings from the service; the replies to the requests after the read are
        /// queued behind the read's replies (the service repeats its last reply).
        /// </summary>
        private static TimeSettings ReadSettings(LocalSysApiService service, params LocalSysApiService.Reply[] later)
        {
            // The first reply answers the item search with one item URI. The second reply fills in
            // that item's time, offset and zone. Revert sends exactly these two requests.
            service.Answer("0", "<PropertyBags><PropertyBag>"
                       + Target.Prop((int)AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/eth0")
                       + "</PropertyBag></PropertyBags>")
                   .Answer("0", "<PropertyBag>"
                       + Target.Prop(Target.CurrentTime, AttributeType.Timestamp, Target.Stamp(TargetTime))
                       + Target.Prop(Target.CurrentTimeOffset, AttributeType.Int, "3600")
                       + Target.Prop(Target.TimeZone, AttributeType.UnicodeString, "CST6CDT")
                       + "</PropertyBag>");
            // Replies for the requests after the read are queued in the order the test's save
            // sends them.
            foreach (LocalSysApiService.Reply reply in later)
            {
                service.Answer(reply);
            }
            Target.UseService(service);
            var settings = new TimeSettings();
            // Revert is the read; if it reports anything but S_OK, the calling test stops here.
            OperationCompleteEventArgs read = Target.Run(settings.Revert);
            Assert.Equal(mxSysErrorCode.S_OK, read.FirstErrorOrWarning.Code);
            return settings;
        }

        /// <summary>
        /// The elements are wrapped in a reply with status "0", the same status the read replies
        /// use.
        /// </summary>
        private static LocalSysApiService.Reply Reply(params string[] elements)
        {
            return new LocalSysApiService.Reply { Body = LocalSysApiService.Results("0", elements) };
        }

        [Fact]
        public void Revert_ShowsTheTargetsTimeInItsOffsetAndItsZone()
        {
            using (var service = new LocalSysApiService())
            {
                TimeSettings settings = ReadSettings(service);

                // 3600 seconds of offset: the page shows 11:00 for the target's 10:00.
                Assert.Equal(TargetTime.AddHours(1), settings.CurrentDate);
                // CurrentTime may have moved on since the read, so it is only held to within one
                // minute after CurrentDate.
                Assert.InRange(settings.CurrentTime - settings.CurrentDate, TimeSpan.Zero, TimeSpan.FromMinutes(1));
                Assert.True(settings.IsDateTimeSupported);
                Assert.False(settings.IsUnavailable);
                Assert.False(settings.IsDirty);
                // The target's code "CST6CDT" splits into the listed zone "CST6" with daylight
                // saving on.
                Assert.Equal("CST6", settings.CurrentTimeZone.Code);
                Assert.True(settings.IsDST);

                // The search posts two tags in its first bag. The populate request asks for the
                // three properties the second reply holds.
                LocalSysApiService.Request search = service.Requests[0];
                Assert.Equal("SearchForItemsAndProperties", search.Field("Function"));
                Assert.Equal("1", search.Field("FilterMode"));
                Assert.Equal("2", search.Field("NbrTags_0"));
                LocalSysApiService.Request populate = service.Requests[1];
                Assert.Equal("PopulateOrRefreshProperties", populate.Field("Function"));
                Assert.Equal("3", populate.Field("NbrTags"));
            }
        }

        [Fact]
        public void Save_WritesTheEditedZoneAndTimeInTheTargetsTimeBaseThenReadsThemBack()
        {
            using (var service = new LocalSysApiService())
            {
                // Three replies follow the read: the persist result, then a fresh search and
                // populate for the read-back, whose zone is now PST8.
                TimeSettings settings = ReadSettings(service,
                    Reply("<PersistChanges requiresRestart=\"0\"/>", "<DetailedResult/>"),
                    Reply("<PropertyBags><PropertyBag>"
                        + Target.Prop((int)AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/eth0")
                        + "</PropertyBag></PropertyBags>"),
                    Reply("<PropertyBag>" + Target.Prop(Target.TimeZone, AttributeType.UnicodeString, "PST8") + "</PropertyBag>"));
                // Requests before this index belong to the read; the save's requests start here.
                int persistAt = service.Requests.Count;

                // With daylight saving off, picking PST8 makes the posted zone the plain code
                // "PST8". The new time is the local time shown on the page.
                settings.IsDST = false;
                settings.CurrentTimeZone = settings.TimeZones.Single(zone => zone.Code == "PST8");
                settings.CurrentTime = new DateTime(1999, 12, 31, 14, 30, 0);
                Assert.True(settings.IsDirty);
                OperationCompleteEventArgs saved = Target.Run(settings.Save);

                Assert.Equal(mxSysErrorCode.S_OK, saved.FirstErrorOrWarning.Code);
                LocalSysApiService.Request persist = service.Requests[persistAt];
                Assert.Equal("PersistPropertyChanges", persist.Field("Function"));
                Assert.Equal("PST8", Target.Posted(persist, Target.TimeZone));
                // The date stays the target's; 14:30 shown is 13:30 in the target's time base.
                Assert.Equal(Target.Stamp(new DateTime(2020, 3, 1, 13, 30, 0, DateTimeKind.Utc)), Target.Posted(persist, Target.CurrentTime));
                // Only the two edited properties, zone and time, are posted.
                Assert.Equal("2", persist.Field("NbrTags"));
                // The persist request plus the read-back's search and populate make three
                // requests.
                Assert.Equal(persistAt + 3, service.Requests.Count);
                Assert.False(settings.IsDirty);
                Assert.Equal("PST8", settings.CurrentTimeZone.Code);
                // requiresRestart="0" leaves the shared reboot flag off.
                Assert.False(ExternalHostApp.Current.RequiresReboot);
            }
        }

        [Fact]
        public void Save_ThatNeedsARestart_MarksTheTargetForRebootWithoutReadingBack()
        {
            using (var service = new LocalSysApiService())
            {
                // Only the persist reply is queued. With requiresRestart="1", the save sends no
                // read-back, so exactly one request follows the read.
                TimeSettings settings = ReadSettings(service, Reply("<PersistChanges requiresRestart=\"1\"/>", "<DetailedResult/>"));
                int persistAt = service.Requests.Count;

                // One edit is enough to make the page dirty, so Save really persists.
                settings.IsDST = false;
                OperationCompleteEventArgs saved = Target.Run(settings.Save);

                Assert.Equal(mxSysErrorCode.S_OK, saved.FirstErrorOrWarning.Code);
                Assert.True(ExternalHostApp.Current.RequiresReboot);
                Assert.Equal(persistAt + 1, service.Requests.Count);
                Assert.False(settings.IsDirty);
            }
        }

        [Fact]
        public void RevertAndSave_WithoutAConnectedTargetOrAChange_AskNothingOfTheTarget()
        {
            using (var service = new LocalSysApiService())
            {
                Target.UseService(service);
                // With the target marked disconnected, Revert still completes with S_OK. It leaves
                // the page unavailable and the time at its default.
                ExternalHostApp.Current.SysApiFramework.IsTargetConnected = false;
                try
                {
                    var settings = new TimeSettings();
                    OperationCompleteEventArgs read = Target.Run(settings.Revert);

                    Assert.Equal(mxSysErrorCode.S_OK, read.FirstErrorOrWarning.Code);
                    Assert.True(settings.IsUnavailable);
                    Assert.False(settings.IsDateTimeSupported);
                    Assert.Equal(new DateTime(), settings.CurrentTime);
                }
                finally
                {
                    // The flag is restored in finally, so a failed assertion cannot leave the
                    // shared host disconnected for later tests.
                    ExternalHostApp.Current.SysApiFramework.IsTargetConnected = true;
                }

                TimeSettings unchanged = ReadSettings(service);
                // A save without edits must add no request to this count.
                int count = service.Requests.Count;
                Assert.Equal(mxSysErrorCode.S_OK, Target.Run(unchanged.Save).FirstErrorOrWarning.Code);
                Assert.Equal(count, service.Requests.Count);
            }
        }

        [Fact]
        public void TimeZoneCodes_SelectTheZoneAndDaylightSavingAndNameItFromTheStringTable()
        {
            var settings = new TimeSettings();

            // "IST-5:30" carries no daylight-saving part, so IsDST goes off. The zone's Name is
            // the string-table key, not display text.
            settings.SetCurrentTimeZoneAndDSTFromCode("IST-5:30");
            Assert.Equal("TimeZone26", settings.CurrentTimeZone.Name);
            Assert.False(settings.IsDST);
            // "EST5EDT" selects zone "EST5" and turns daylight saving on.
            settings.SetCurrentTimeZoneAndDSTFromCode("EST5EDT");
            Assert.Equal("EST5", settings.CurrentTimeZone.Code);
            Assert.True(settings.IsDST);
            // An unknown code keeps the zone and turns daylight saving off.
            settings.SetCurrentTimeZoneAndDSTFromCode("XYZ0");
            Assert.Equal("EST5", settings.CurrentTimeZone.Code);
            Assert.False(settings.IsDST);

            // The list holds 43 zones, each shown with its GMT offset first. The entry at index 25
            // shows the offset alone.
            Assert.Equal(43, settings.TimeZones.Count);
            Assert.All(settings.TimeZones, zone => Assert.StartsWith("(GMT", zone.ToString()));
            Assert.Equal("(GMT -8:00) Pacific Time US and Canada, Tijuana, Baja California", settings.TimeZones[5].ToString());
            Assert.Equal("(GMT +5:30)", settings.TimeZones[25].ToString());
        }

        [Fact]
        public void TimeText_IsTheLongTimeAndTextThatIsNoTimeBecomesMinValue()
        {
            var converter = new DateTimeConverter();
            var time = new DateTime(2020, 3, 1, 14, 30, 5);

            Assert.Equal(time.ToLongTimeString(), converter.Convert(time, typeof(string), null, null));
            // Convert takes only a DateTime; a string is rejected with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => converter.Convert("14:30", typeof(string), null, null));
            // The long time string holds no date, so only the time of day is compared after
            // ConvertBack parses it.
            Assert.Equal(time.TimeOfDay, ((DateTime)converter.ConvertBack(time.ToLongTimeString(), typeof(DateTime), null, null)).TimeOfDay);
            // Text that does not parse gives DateTime.MinValue instead of an exception.
            Assert.Equal(DateTime.MinValue, converter.ConvertBack("not a time", typeof(DateTime), null, null));
        }
    }
}
