/*
 * Each test builds a typed message, passes it through Travel to imitate JSON transport, and reads
 * it back with the library's To… extension methods on GenericMessage, checking bodies, header
 * fields and routing keys. The salt and notification tests also run ToLv then FromLv, which
 * rewrite BodyBytes in place, before reading the message. The last test checks GetBodyLogString,
 * including for error responses that carry no payload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.Skyline.Alarms.AlarmInstanceMessages;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.MessageLibrary.Tests
{
    /// <summary>
    /// Messages as they travel: typed message, its generic form as JSON, and the typed message again through the
    /// library's GenericMessage conversions (the way the systems-management client and the salt service read them),
    /// and the log lines their bodies give.
    /// </summary>
    public class MessageRoundTripTests
    {
        /// <summary>
        /// Only the header and body bytes are copied into the GenericMessage before the
        /// Newtonsoft.Json round trip, so nothing else a typed message holds reaches the reader.
        /// </summary>
        private static GenericMessage Travel(MessageBase message)
        {
            var json = JsonConvert.SerializeObject(new GenericMessage(message.Header, message.BodyBytes));
            return JsonConvert.DeserializeObject<GenericMessage>(json);
        }

        [Fact]
        public void SystemsManagementRequestAndItsRepliesTravelAsJson()
        {
            var request = Travel(new SystemsManagementGetMinionsRequest("minion-1"));
            // Converting to the wrong message type yields null rather than throwing.
            Assert.Null(request.ToSystemsManagementGetMinionsResponse());
            var received = request.ToSystemsManagementGetMinionsRequest();
            Assert.Equal("minion-1", received.Id);
            // Routing keys follow Skyline.<destination>.<message name>; the request's id does not
            // appear in them.
            Assert.Equal("Skyline.SystemsManagement.SystemsManagementGetMinionsRequest", received.RoutingKey);

            // The success reply carries the raw body and a status code in its header, addressed to the requester.
            received.ReplyTo = "Client_1";
            // The ReplyTo set above becomes the destination in the reply's routing key, and the
            // request's CorrelationId is carried across.
            var reply = Travel(new SystemsManagementGetMinionsResponse(received, 200, Encoding.UTF8.GetBytes("[{\"id\":\"minion-1\"}]")))
                .ToSystemsManagementGetMinionsResponse();
            Assert.Equal(200, reply.StatusCode);
            Assert.Equal("[{\"id\":\"minion-1\"}]", Encoding.UTF8.GetString(reply.Body));
            Assert.Equal(received.CorrelationId, reply.CorrelationId);
            Assert.Equal("Skyline.Client_1.SystemsManagementGetMinionsResponse", reply.RoutingKey);
            Assert.False(reply.HasError);

            // The error reply carries the error in the header and no status code.
            var failed = Travel(new SystemsManagementGetMinionsResponse(received, new Error(SkylineErrorCodes.InternalServiceError, "down", (List<string>)null)))
                .ToSystemsManagementGetMinionsResponse();
            Assert.True(failed.HasError);
            // Assert.Same requires the deserialized code to be the very SkylineErrorCodes object,
            // not an equal copy.
            Assert.Same(SkylineErrorCodes.InternalServiceError, failed.Error.Code);
            // An error reply has no status code, which reads as 0.
            Assert.Equal(0, failed.StatusCode);
        }

        [Fact]
        public void SaltJobRequestKeepsItsDataThroughJsonAndTheLabviewForm()
        {
            // Arguments mixes a string and a long so the check below shows the number comes back
            // as a long, not an int or double.
            var data = new CreateJobRequestData
            {
                UserName = "admin",
                Target = new List<string> { "minion-1" },
                Function = new List<string> { "test.ping" },
                Arguments = new List<List<object>> { new List<object> { "a", 1L } },
                Metadata = new Dictionary<string, object> { ["origin"] = "test" },
            };
            var generic = Travel(new SaltCreateJobRequest(data));
            // Both sides pass through JObject, so whitespace is ignored but property order still
            // counts; the body is one requestData object with its fields in this order.
            Assert.Equal(JObject.Parse("{\"requestData\":{\"UserName\":\"admin\",\"Arguments\":[[\"a\",1]],\"Target\":[\"minion-1\"],\"Function\":[\"test.ping\"],\"Metadata\":{\"origin\":\"test\"}}}").ToString(),
                JObject.Parse(Encoding.UTF8.GetString(generic.BodyBytes)).ToString());

            SaltCreateJobRequest.ToLv(generic);
            SaltCreateJobRequest.FromLv(generic);
            var received = generic.ToSaltCreateJobRequest().RequestData;
            Assert.Equal("admin", received.UserName);
            Assert.Equal(new[] { "minion-1" }, received.Target);
            Assert.Equal(new[] { "test.ping" }, received.Function);
            Assert.Equal(new object[] { "a", 1L }, received.Arguments[0]);
            Assert.Equal("test", received.Metadata["origin"]);
            Assert.Null(generic.ToSaltCreateJobResponse());
        }

        [Fact]
        public void NotificationStrategyUpdateUsesItsWireNamesAndTheLabviewDictionaryForm()
        {
            var properties = new Dictionary<string, string> { ["team"] = "ops" };
            // The two Updates flags combined here are expected in the body as an array of
            // upper-snake names.
            var generic = Travel(new NotificationUpdateNotificationStrategyRequest("s1", Updates.DisplayName | Updates.Description, "Night shift", "pager", properties, new List<NotificationConfiguration>()));
            var body = JObject.Parse(Encoding.UTF8.GetString(generic.BodyBytes));
            Assert.Equal("s1", (string)body["id"]);
            Assert.Equal("Night shift", (string)body["displayName"]);
            Assert.Equal("pager", (string)body["description"]);
            Assert.Equal("[\"DISPLAY_NAME\",\"DESCRIPTION\"]", body["updates"].ToString(Formatting.None));
            Assert.Equal("ops", (string)body["properties"]["team"]);
            Assert.Empty((JArray)body["notificationConfigurations"]);

            // LabVIEW reads dictionaries as lists of key/value pairs; back from that form the message reads the same.
            NotificationUpdateNotificationStrategyRequest.ToLv(generic);
            // After ToLv, properties is an array of objects with a Key field, so element 0 holds
            // "team".
            var lv = JObject.Parse(Encoding.UTF8.GetString(generic.BodyBytes));
            Assert.Equal("team", (string)lv["properties"][0]["Key"]);
            NotificationUpdateNotificationStrategyRequest.FromLv(generic);
            var received = generic.ToNotificationUpdateNotificationStrategyRequest();
            Assert.Equal("Night shift", received.DisplayName);
            Assert.Equal(Updates.DisplayName | Updates.Description, received.Updates);
            Assert.Equal("ops", received.Properties["team"]);
        }

        [Fact]
        public void ErrorRepliesAndIdListsGiveTheirLogLines()
        {
            var request = new AlarmInstanceDeleteByInstanceIdRequest(new List<string> { "i1", "i2" }) { ReplyTo = "Client_1" };
            // Each field is written as Name=value followed by " | ", with a list's items joined by
            // ", ".
            Assert.Equal("InstanceIds=i1, i2 | ", request.GetBodyLogString());
            // The DateTime is formatted with the invariant culture, so the expected text is built
            // the same way.
            Assert.Equal("AlarmIds=a1 | OccurredAt=" + default(DateTime).ToString(System.Globalization.CultureInfo.InvariantCulture) + " | ",
                new AlarmInstanceDeleteBeforeRequest(new List<string> { "a1" }, default(DateTime)).GetBodyLogString());

            var error = new Error(SkylineErrorCodes.InternalServiceError, "down", (List<string>)null);
            // With an error and no payload, each response type writes its missing collection in
            // its own way: Count=0, Count=null, or nothing after Count=.
            Assert.Equal("Keys.Count=0 | ", new ConfigurationGetKeysResponse(request, error).GetBodyLogString());
            Assert.Equal("Fields.Count=null | ", new NotificationValidateAddressGroupResponse(request, error).GetBodyLogString());
            Assert.Equal("Stats.Count= | ", new AlarmInstanceQueryServiceStatsResponse(request, error).GetBodyLogString());
            // Only the end is checked; whatever this response writes before Properties is not.
            Assert.EndsWith("Properties.Count= | ", new WorkflowOfferToWorkResponse(request, error).GetBodyLogString());
        }
    }
}
