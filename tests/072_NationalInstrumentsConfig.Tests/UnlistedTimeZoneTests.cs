/*
 * Reads a target whose populate reply holds only the unlisted zone code XYZ0, with no time or
 * offset. The test then checks that no zone is selected and that setting daylight saving still
 * marks the page dirty, with no zone to combine the setting with.
 */
using NationalInstruments.Config.TimeSync.Models;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Tests;
using Xunit;

namespace NationalInstruments.Config.TimeSync.Tests
{
    /// <summary>
    /// A target that reports a zone code the page's list doesn't hold.
    /// </summary>
    [Collection("Host")]
    public class UnlistedTimeZoneTests
    {
        [Fact]
        public void WithNoZoneSelected_TogglingDaylightSavingOnlyMarksThePageDirty()
        {
            using (var service = new LocalSysApiService())
            {
                service.Answer("0", "<PropertyBags><PropertyBag>"
                           + Target.Prop((int)AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/eth0")
                           + "</PropertyBag></PropertyBags>")
                       .Answer("0", "<PropertyBag>"
                           + Target.Prop(Target.TimeZone, AttributeType.UnicodeString, "XYZ0")
                           + "</PropertyBag>");
                Target.UseService(service);
                var settings = new TimeSettings();
                Assert.Equal(mxSysErrorCode.S_OK, Target.Run(settings.Revert).FirstErrorOrWarning.Code);
                Assert.Null(settings.CurrentTimeZone);

                // Even though CurrentTimeZone is null, this change still counts as an edit.
                settings.IsDST = true;

                Assert.True(settings.IsDirty);
            }
        }
    }
}
