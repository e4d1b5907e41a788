using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using NationalInstruments.Skyline.Alarms.AlarmInstanceMessages;
using NationalInstruments.Skyline.FileMoving.FileIngestionObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages;
using Xunit;

namespace NationalInstruments.MessageLibrary.Tests
{
    /// <summary>
    /// Stored rules, record equality and the log lines of replies and id lists.
    /// </summary>
    public class Share3Tests
    {
        [Fact]
        public void FileMovingRuleIsStoredUnderItsOwnIdAndKeepsItsDestination()
        {
            var rule = new FileMovingRule { Id = "5f1d7a2e9c1b2a3d4e5f6a7b", RuleName = "archive", RootDestinationPathId = "5f1d7a2e9c1b2a3d4e5f6a7c", Enabled = true };

            var stored = BsonSerializer.Deserialize<BsonDocument>(rule.ToBson());
            Assert.Equal(rule.Id, stored["_id"].AsObjectId.ToString());
            var read = BsonSerializer.Deserialize<FileMovingRule>(rule.ToBson());
            Assert.Equal(rule.Id, read.Id);
            Assert.Equal(rule.RootDestinationPathId, read.RootDestinationPathId);
        }

        [Fact]
        public void TypedValuesCompareByTypeAndParsedValue()
        {
            var one = new TypedValue { Type = DataType.Double, Value = "1" };
            var oneAgain = new TypedValue { Type = DataType.Double, Value = "1.0" };
            Assert.True(one.Equals(oneAgain));
            Assert.Equal(one.GetHashCode(), oneAgain.GetHashCode());
            Assert.Single(new HashSet<TypedValue> { one, oneAgain });

            Assert.False(one.Equals(new TypedValue { Type = DataType.Int, Value = "1" }));
            Assert.True(new TypedValue().Equals(new TypedValue()));
        }

        [Fact]
        public void AlarmRecordsAndTemplatesWithUnsetFieldsCompareWithoutThrowing()
        {
            var at = new DateTime(2020, 5, 1, 8, 30, 0, DateTimeKind.Utc);
            Assert.True(new AlarmNote { CreatedAt = at, User = "u1" }.Equals(new AlarmNote { CreatedAt = at, User = "u1" }));
            Assert.False(new AlarmNote { CreatedAt = at }.Equals(new AlarmNote { CreatedAt = at, Note = "checked" }));

            Assert.True(new AlarmTransition { OccurredAt = at, ShortText = "high" }.Equals(new AlarmTransition { OccurredAt = at, ShortText = "high" }));
            Assert.False(new AlarmTransition { OccurredAt = at, Keywords = new List<string> { "a" } }.Equals(new AlarmTransition { OccurredAt = at }));

            var fields = new Dictionary<string, string> { ["subject"] = null };
            Assert.True(new MessageTemplate("smtp", "t", fields).Equals(new MessageTemplate("smtp", "t", new Dictionary<string, string>(fields))));
            Assert.False(new MessageTemplate("smtp", "t", fields).Equals(new MessageTemplate("smtp", "t", new Dictionary<string, string> { ["subject"] = "s" })));
            var groupFields = new Dictionary<string, List<string>> { ["cc"] = null };
            Assert.True(new AddressGroup("smtp", "g", groupFields).Equals(new AddressGroup("smtp", "g", new Dictionary<string, List<string>>(groupFields))));
            Assert.False(new AddressGroup("smtp", "g", groupFields).Equals(new AddressGroup("smtp", "g", new Dictionary<string, List<string>> { ["cc"] = new List<string>() })));
        }

        [Fact]
        public void ErrorRepliesAndIdListsGiveTheirLogLines()
        {
            var request = new AlarmInstanceDeleteByInstanceIdRequest(new List<string> { "i1", "i2" }) { ReplyTo = "Client_1" };
            Assert.Equal("InstanceIds=i1, i2 | ", request.GetBodyLogString());
            Assert.Equal("AlarmIds=a1 | OccurredAt=" + default(DateTime).ToString(System.Globalization.CultureInfo.InvariantCulture) + " | ",
                new AlarmInstanceDeleteBeforeRequest(new List<string> { "a1" }, default(DateTime)).GetBodyLogString());

            var error = new Error(SkylineErrorCodes.InternalServiceError, "down", (List<string>)null);
            Assert.Equal("Keys.Count=0 | ", new ConfigurationGetKeysResponse(request, error).GetBodyLogString());
            Assert.Equal("Fields.Count=null | ", new NotificationValidateAddressGroupResponse(request, error).GetBodyLogString());
            Assert.Equal("Stats.Count= | ", new AlarmInstanceQueryServiceStatsResponse(request, error).GetBodyLogString());
            Assert.EndsWith("Properties.Count= | ", new WorkflowOfferToWorkResponse(request, error).GetBodyLogString());
        }
    }
}
