/*
 * Checks that property bags survive the trip to JSON and back. Bags are turned into raw objects by
 * GetRawPropertyBagsWithResourceUris or GetRawPropertyBagProperties, written by
 * JavaScriptSerializer, and read back by ParsePropertyBagsWithResourceUris or ParsePropertyBag.
 * Each typed value, the resource URI and the set of changed tags must come back equal. Malformed
 * input is either skipped for a whole bag, dropped for one value, or refused with ResponseSyntax.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemsManagement.Tests
{
    /// <summary>
    /// Property bags in the JSON form the client and the service exchange them in (sysapi data, saved resources).
    /// </summary>
    public class PropertyBagJsonTests
    {
        /// <summary>
        /// Tags of these tests' own; Count is also used with +1, +2 and +3 to address further
        /// instances of its category.
        /// </summary>
        private static readonly AttributeTag Flag = 0x7F001000, Count = 0x7F002000, Size = 0x7F003000, Level = 0x7F004000,
            Id = 0x7F005000, Calibrated = 0x7F006000;

        [Fact]
        public void BagsRoundTripThroughTheirJsonForm()
        {
            var bag = new PropertyBag();
            bag.SetProperty(Flag, new SysProperty(true));
            // Values set with false stay out of ChangedTags, which the last assert of this test
            // relies on.
            bag.SetProperty(Count, new SysProperty(-5), false);
            // This value is above int.MaxValue, so the unsigned type has to come back as well as
            // the number, as the Type check below requires.
            bag.SetProperty(Size, new SysProperty(4000000000u), false);
            // NaN compares equal through the boxed Equals that the value check below uses, so this
            // checks that NaN is encoded and read back rather than failing on NaN != NaN.
            bag.SetProperty(Level, new SysProperty(double.NaN), false);
            bag.SetProperty(Id, new SysProperty(Guid.Parse("0f8fad5b-d9cb-469f-a165-70867728950e")), false);
            bag.SetProperty(Calibrated, new SysProperty(new DateTime(2019, 5, 6, 7, 8, 9, 500, DateTimeKind.Utc)), false);
            bag.SetProperty(AttributeTag.DriverUserAlias0, new SysProperty("first"));
            bag.SetProperty(AttributeTag.DriverUserAlias0 + 1, new SysProperty("second"));

            var json = new JavaScriptSerializer().Serialize(
                PropertyBagSerializationHelpers.GetRawPropertyBagsWithResourceUris(new[] { new PropertyBagWithResourceUri(bag, "system//rio-1") }));
            var parsed = PropertyBagSerializationHelpers.ParsePropertyBagsWithResourceUris(json).Single();

            Assert.Equal("system//rio-1", parsed.ResourceUri);
            // Both tag lists are sorted, so the check holds whatever order either bag lists its
            // tags in.
            Assert.Equal(bag.AttributeTags.OrderBy(tag => (int)tag), parsed.Bag.AttributeTags.OrderBy(tag => (int)tag));
            foreach (var tag in bag.AttributeTags)
            {
                Assert.Equal(bag.GetProperty(tag).Type, parsed.Bag.GetProperty(tag).Type);
                Assert.Equal(bag.GetProperty(tag).Value, parsed.Bag.GetProperty(tag).Value);
            }

            // What was changed travels as to be persisted; of an alias's values only the first is.
            Assert.Equal(new[] { AttributeTag.DriverUserAlias0, Flag }, parsed.Bag.ChangedTags.OrderBy(tag => (int)tag));
        }

        [Fact]
        public void MalformedJsonIsRefusedOrSkipped()
        {
            // A bag with a value of the wrong type is skipped; a timestamp past the calendar's end is dropped.
            var bags = PropertyBagSerializationHelpers.ParsePropertyBagsWithResourceUris(
                "[{\"resource_uri\":\"bad\",\"properties\":[{\"tag\":2130710528,\"type\":\"bool\",\"value\":\"yes\"}]}," +
                " {\"resource_uri\":\"good\",\"properties\":[{\"tag\":2130731008,\"type\":\"timestamp\",\"value\":\"0 0 0 40\"}," +
                "{\"tag\":2130714624,\"type\":\"int\",\"value\":[7,8]}]}]");
            var good = Assert.Single(bags);
            Assert.Equal("good", good.ResourceUri);
            Assert.False(good.Bag.ContainsProperty(Calibrated));
            // An int entry whose value is an array is spread over consecutive instances: 7 lands
            // at Count and 8 at Count + 1.
            Assert.Equal(new[] { 7, 8 }, new[] { (int)good.Bag.GetProperty(Count), (int)good.Bag.GetProperty(Count + 1) });

            // Empty input yields no bags and no error, while the truncated JSON below is refused.
            Assert.Empty(PropertyBagSerializationHelpers.ParsePropertyBagsWithResourceUris(string.Empty));
            var syntax = Assert.Throws<SystemsManagementException>(() => PropertyBagSerializationHelpers.ParsePropertyBag("[{\"tag\":"));
            Assert.Equal(ErrorCode.ResponseSyntax, syntax.ErrorCode);

            // A category is written up to its first missing instance.
            var gap = new PropertyBag();
            gap.SetProperty(Count, new SysProperty(1));
            gap.SetProperty(Count + 1, new SysProperty(2));
            gap.SetProperty(Count + 3, new SysProperty(4));
            // Count + 2 is absent, so the value 4 at Count + 3 never reaches the JSON and the
            // parsed bag holds only 1 and 2.
            var written = PropertyBagSerializationHelpers.ParsePropertyBag(
                new JavaScriptSerializer().Serialize(PropertyBagSerializationHelpers.GetRawPropertyBagProperties(gap)));
            Assert.Equal(new[] { 1, 2 }, written.AttributeTags.OrderBy(tag => (int)tag).Select(tag => (int)written.GetProperty(tag)));
        }
    }
}
