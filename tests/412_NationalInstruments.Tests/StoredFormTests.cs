/*
 * Checks the stored and sent forms of several records: BSON through the MongoDB driver's ToBson
 * and BsonSerializer, and JSON through Newtonsoft.Json. It also covers Equals on alarm and
 * notification records whose fields may be null, and TypedValue, which keeps a DataType beside a
 * string Value and parses between them on access. Each test round-trips and compares, or asserts
 * which exception a bad input raises.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using NationalInstruments.Skyline.Alarms.AlarmInstanceMessages;
using NationalInstruments.Skyline.FileMoving.FileIngestionObjects;
using NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.MessageLibrary.Tests
{
    /// <summary>
    /// The records the services store (BSON) and send (JSON), how they compare, and the typed tag value's rules.
    /// </summary>
    public class StoredFormTests
    {
        [Fact]
        public void UserDataItemIsStoredUnderAnObjectIdAndSentUnderItsJsonNames()
        {
            var item = new UserDataItem { Id = "5f1d7a2e9c1b2a3d4e5f6a7b", User = "u1", Name = "layout", Value = "wide", VisibleToOthers = true };

            // Read as a plain BsonDocument, the stored record shows Id under _id as an ObjectId.
            var stored = BsonSerializer.Deserialize<BsonDocument>(item.ToBson());
            Assert.Equal(BsonType.ObjectId, stored["_id"].BsonType);
            var read = BsonSerializer.Deserialize<UserDataItem>(item.ToBson());
            Assert.Equal(item.Id, read.Id);
            Assert.Equal("wide", read.Value);
            Assert.True(read.VisibleToOthers);
            // Revision was never set and comes back null.
            Assert.Null(read.Revision);

            // JSON uses lower-case names such as id and user, not _id.
            var json = JObject.Parse(JsonConvert.SerializeObject(item));
            Assert.Equal(item.Id, (string)json["id"]);
            Assert.Equal("u1", (string)json["user"]);
            Assert.Equal("layout", JsonConvert.DeserializeObject<UserDataItem>(json.ToString()).Name);

            // An id that is not an ObjectId cannot be stored.
            Assert.IsType<FormatException>(Assert.Throws<BsonSerializationException>(() => new UserDataItem { Id = "layout-1" }.ToBson()).InnerException);
        }

        [Fact]
        public void FileMovingRuleIsStoredUnderItsOwnIdAndKeepsItsDestination()
        {
            var rule = new FileMovingRule { Id = "5f1d7a2e9c1b2a3d4e5f6a7b", RuleName = "archive", RootDestinationPathId = "5f1d7a2e9c1b2a3d4e5f6a7c", Enabled = true };

            var stored = BsonSerializer.Deserialize<BsonDocument>(rule.ToBson());
            // The stored ObjectId's text matches the Id string.
            Assert.Equal(rule.Id, stored["_id"].AsObjectId.ToString());
            var read = BsonSerializer.Deserialize<FileMovingRule>(rule.ToBson());
            Assert.Equal(rule.Id, read.Id);
            Assert.Equal(rule.RootDestinationPathId, read.RootDestinationPathId);
        }

        [Fact]
        public void AlarmRecordsAndTemplatesWithUnsetFieldsCompareWithoutThrowing()
        {
            var at = new DateTime(2020, 5, 1, 8, 30, 0, DateTimeKind.Utc);
            Assert.True(new AlarmNote { CreatedAt = at, User = "u1" }.Equals(new AlarmNote { CreatedAt = at, User = "u1" }));
            // A null Note compared against a set one is unequal and does not throw; the same holds
            // for Keywords below.
            Assert.False(new AlarmNote { CreatedAt = at }.Equals(new AlarmNote { CreatedAt = at, Note = "checked" }));

            Assert.True(new AlarmTransition { OccurredAt = at, ShortText = "high" }.Equals(new AlarmTransition { OccurredAt = at, ShortText = "high" }));
            Assert.False(new AlarmTransition { OccurredAt = at, Keywords = new List<string> { "a" } }.Equals(new AlarmTransition { OccurredAt = at }));

            var fields = new Dictionary<string, string> { ["subject"] = null };
            // A copied dictionary holding the same null value compares equal, so fields are
            // compared by content and null values are handled.
            Assert.True(new MessageTemplate("smtp", "t", fields).Equals(new MessageTemplate("smtp", "t", new Dictionary<string, string>(fields))));
            Assert.False(new MessageTemplate("smtp", "t", fields).Equals(new MessageTemplate("smtp", "t", new Dictionary<string, string> { ["subject"] = "s" })));
            var groupFields = new Dictionary<string, List<string>> { ["cc"] = null };
            Assert.True(new AddressGroup("smtp", "g", groupFields).Equals(new AddressGroup("smtp", "g", new Dictionary<string, List<string>>(groupFields))));
            // For AddressGroup, a null list and an empty list are different values.
            Assert.False(new AddressGroup("smtp", "g", groupFields).Equals(new AddressGroup("smtp", "g", new Dictionary<string, List<string>> { ["cc"] = new List<string>() })));
        }

        [Fact]
        public void TypedValueTakesItsTypeFromTheFirstValueAndKeepsIt()
        {
            // Setting Object takes Type from the value, here Double.
            var value = new TypedValue { Object = 0.1 };
            Assert.Equal(DataType.Double, value.Type);
            Assert.Equal(0.1, JsonConvert.DeserializeObject<TypedValue>(JsonConvert.SerializeObject(value)).Double);

            // Once Type is set, an int is refused and the double stays; reading through the Int
            // accessor also throws.
            Assert.Throws<InvalidOperationException>(() => value.Object = 1);
            Assert.Equal(0.1, value.Double);
            Assert.Throws<InvalidOperationException>(() => value.Int);
            // A long is refused with NotSupportedException, as is reading Object before any type
            // is set.
            Assert.Throws<NotSupportedException>(() => new TypedValue { Object = 1L });
            Assert.Throws<NotSupportedException>(() => new TypedValue().Object);

            // Value can be set directly as text; "1,5" does not parse as a double here, so Double
            // throws rather than giving 1.5 or 15.
            value.Value = "1,5";
            Assert.Throws<InvalidOperationException>(() => value.Double);
            // "-1" is outside the UInt64 range and throws; Boolean accepts "TRUE" in capitals.
            Assert.Throws<InvalidOperationException>(() => new TypedValue { Type = DataType.UInt64, Value = "-1" }.Object);
            Assert.Equal(true, new TypedValue { Type = DataType.Boolean, Value = "TRUE" }.Object);
        }

        [Fact]
        public void TypedDateTimeReadsBackInUtc()
        {
            // 12:00 at +02:00 comes back as 10:00 with Kind Utc.
            var offset = (DateTime)new TypedValue { Type = DataType.DateTime, Value = "2020-05-01T12:00:00+02:00" }.Object;
            Assert.Equal(DateTimeKind.Utc, offset.Kind);
            Assert.Equal(new DateTime(2020, 5, 1, 10, 0, 0), offset);

            // Text without an offset is taken as UTC already: the hour stays 12 and only Kind
            // changes.
            var unspecified = (DateTime)new TypedValue { Type = DataType.DateTime, Value = "2020-05-01T12:00:00" }.Object;
            Assert.Equal(DateTimeKind.Utc, unspecified.Kind);
            Assert.Equal(12, unspecified.Hour);

            var written = new TypedValue { Object = new DateTime(2020, 5, 1, 8, 30, 0, DateTimeKind.Utc) };
            // The written text has seven fractional digits and a Z suffix, and it reads back to
            // the same hour.
            Assert.Equal("2020-05-01T08:30:00.0000000Z", written.Value);
            Assert.Equal(8, ((DateTime)written.Object).Hour);
        }

        [Fact]
        public void TypedValuesCompareByTypeAndParsedValue()
        {
            var one = new TypedValue { Type = DataType.Double, Value = "1" };
            var oneAgain = new TypedValue { Type = DataType.Double, Value = "1.0" };
            // "1" and "1.0" parse to the same double, so they are equal, hash alike and the
            // HashSet keeps only one.
            Assert.True(one.Equals(oneAgain));
            Assert.Equal(one.GetHashCode(), oneAgain.GetHashCode());
            Assert.Single(new HashSet<TypedValue> { one, oneAgain });

            Assert.False(one.Equals(new TypedValue { Type = DataType.Int, Value = "1" }));
            // Two empty TypedValues compare equal even though reading Object from either one
            // throws.
            Assert.True(new TypedValue().Equals(new TypedValue()));
        }
    }
}
