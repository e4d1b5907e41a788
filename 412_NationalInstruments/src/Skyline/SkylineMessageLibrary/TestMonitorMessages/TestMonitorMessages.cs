using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using System.Text;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus.Init;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json.Bson;
using System.Globalization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Conventions;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileNameMustMatchTypeName", Justification = "Messages format <service>.<message>, ex: InitializationCompleteBroadcast.cs")]


    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Messages format should not need comments.  If in doubt re-read naming convention above.")]

    /************************************************/
    /// Aggregated Broadcast Messages
    /***********************************************/

    public class TestMonitorResultsUpdatedBroadcastBody
    {

        /// <summary>
        /// The "results" key is the wire name on the bus and the key the LabVIEW conversion reads,
        /// so renaming it breaks existing subscribers while the C# property name can change freely.
        /// </summary>
        [JsonProperty("results")]
        public List<ResultResponse> Results { get; set; }


    }

    /// <summary>Message from test monitor indicating that results have been updated.</summary>
    [Skyline.MessageBus.Message(Name = TestMonitorResultsUpdatedBroadcast.Name)]
    public class TestMonitorResultsUpdatedBroadcast : BroadcastMessage
    {
        /// <summary> Message Name.</summary>
        public const string Name = "TestMonitorResultsUpdatedBroadcast";

        /// <summary>
        /// An empty routing parameter means this broadcast is published with no routing target and
        /// reaches every listener of the message name.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Cached body, built on first access from BodyString or created empty; every later read
        /// and write goes through this one instance.
        /// </summary>
        private TestMonitorResultsUpdatedBroadcastBody _body;

        //Generic Mapping
        /// <summary> Initializes a new instance of the <see cref="TestMonitorResultsUpdatedBroadcast"/> class.
        /// Maps GenericMessage object to a new instance of TestMonitorResultsUpdatedBroadcast.</summary>
        /// <param name="message">GenericMessage to be mapped.</param>
        public TestMonitorResultsUpdatedBroadcast(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorResultsUpdatedBroadcast"/> class.
        /// </summary>
        /// <param name="results"> List of results on test monitor.</param>
        public TestMonitorResultsUpdatedBroadcast(List<ResultResponse> results) : base(Name, _mimeType, RoutingParam)
        {
            // This runs through MessageBody, so on a freshly built message it creates an empty
            // body first and then stores the list; passing null leaves Results null and it
            // serialises as null.
            Results = results; 
        }


        /// <summary>
        /// Gets or sets List of results on test monitor
        /// </summary>
        [JsonIgnore]
        public List<ResultResponse> Results { get => MessageBody.Results; set => MessageBody.Results = value; }

        /// <summary>
        /// Returns message body.  If empty string, return new instance of body object and serialize it.  Otherwise, return deserialized body.
        /// </summary>
        [JsonIgnore]
        private TestMonitorResultsUpdatedBroadcastBody MessageBody
        {
            // Lazy parse: a message mapped from a GenericMessage is only deserialised when Results
            // is first read, so malformed JSON surfaces here, not in the constructor.
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string yields an empty body object rather than null, so
                    // Results can be set without a null check; its list is still null until
                    // assigned.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new TestMonitorResultsUpdatedBroadcastBody()
                        : JsonConvert.DeserializeObject<TestMonitorResultsUpdatedBroadcastBody>(bodyString, _converters);
                }

                // Later edits to Results change this cached object, not BodyString, and reach the
                // wire only through GetMessageBodyAsBytes.
                return _body;
            }
        }

        /// <summary>Gets the message body as bytes.</summary>
        /// <returns>Byte[].</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serialises the cached body, not the original bytes, so any change made through
            // Results is included.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Rewrites the GenericMessage body in place, from the default converters' JSON to LabVIEW
        /// JSON, before it is handed to LabVIEW; it is registered under Name in the LabVIEW
        /// conversion list.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            //deserialize into culture invariant C# object and serialize into LabVIEW compatible string
            var body = JsonConvert.DeserializeObject<TestMonitorResultsUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            // The original body bytes are replaced, so ToLv should run once per message; running
            // it twice would read LabVIEW JSON with the default converters.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The reverse of ToLv: a body written by LabVIEW is read with the LabVIEW converter and
        /// written back with the default converters, so C# receivers parse it the usual way.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            //deserialize into LabVIEW compatible C# and serialize into culture invariant string
            var body = JsonConvert.DeserializeObject<TestMonitorResultsUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            // As in ToLv, the body bytes are overwritten, so the message must not be passed
            // through FromLv again.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>Body string used in logging function.</summary>
        /// <returns>Returns body string.</returns>
        public string GetBodyLogString()
        {
            // Formatting uses the invariant culture, so the log text does not change with the
            // machine's locale.
            return string.Empty
                 + string.Format(CultureInfo.InvariantCulture, $"{nameof(Results)}={{0}} | ", Results);
        }


        /// <summary>
        /// Mapping of LabVIEW classes to Json
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }

    /// <summary>
    /// Same shape and JSON key as the updated-results body; the two differ only by the message they
    /// travel in.
    /// </summary>
    public class TestMonitorResultsDeletedBroadcastBody
    {

        /// <summary>
        /// Wire key shared with the LabVIEW conversion; keep it in step with the updated-results
        /// body.
        /// </summary>
        [JsonProperty("results")]
        public List<ResultResponse> Results { get; set; }


    }

    /// <summary>Message from test monitor indicating that results have been deleted.</summary>
    [Skyline.MessageBus.Message(Name = TestMonitorResultsDeletedBroadcast.Name)]
    public class TestMonitorResultsDeletedBroadcast : BroadcastMessage
    {
        /// <summary> Message Name.</summary>
        public const string Name = "TestMonitorResultsDeletedBroadcast";

        /// <summary>
        /// Empty routing parameter: published as a broadcast to every listener of this message
        /// name.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Cached body, created from BodyString or empty on first access, then reused.
        /// </summary>
        private TestMonitorResultsDeletedBroadcastBody _body;

        //Generic Mapping
        /// <summary> Initializes a new instance of the <see cref="TestMonitorResultsDeletedBroadcast"/> class.
        /// Maps GenericMessage object to a new instance of TestMonitorResultsDeletedBroadcast.</summary>
        /// <param name="message">GenericMessage to be mapped.</param>
        public TestMonitorResultsDeletedBroadcast(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorResultsDeletedBroadcast"/> class.
        /// </summary>
        /// <param name="results"> List of results on test monitor.</param>
        public TestMonitorResultsDeletedBroadcast(List<ResultResponse> results) : base(Name, _mimeType, RoutingParam)
        {
            // Goes through MessageBody, so an empty body is created before the list is stored.
            Results = results; 
        }


        /// <summary>
        /// Gets or sets List of results on test monitor
        /// </summary>
        [JsonIgnore]
        public List<ResultResponse> Results { get => MessageBody.Results; set => MessageBody.Results = value; }

        /// <summary>
        /// Returns message body.  If empty string, return new instance of body object and serialize it.  Otherwise, return deserialized body.
        /// </summary>
        [JsonIgnore]
        private TestMonitorResultsDeletedBroadcastBody MessageBody
        {
            // Deserialisation is deferred to first access, so a bad body string throws here rather
            // than at construction.
            get
            {
                // Parsed once; afterwards changes to the cached body are not written back to
                // BodyString.
                if (_body == null)
                {
                    // Read once into a local so the null check and the deserialise call see the
                    // same value.
                    var bodyString = BodyString;
                    // Empty or null text gives an empty body object, never null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new TestMonitorResultsDeletedBroadcastBody()
                        : JsonConvert.DeserializeObject<TestMonitorResultsDeletedBroadcastBody>(bodyString, _converters);
                }

                // This instance is what GetMessageBodyAsBytes serialises.
                return _body;
            }
        }

        /// <summary>Gets the message body as bytes.</summary>
        /// <returns>Byte[].</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serialises the cached body, so changes made through Results are sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the body bytes in place from the default JSON to LabVIEW JSON; applying it
        /// twice would misread the already converted text.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            //deserialize into culture invariant C# object and serialize into LabVIEW compatible string
            var body = JsonConvert.DeserializeObject<TestMonitorResultsDeletedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            // Overwrites the original bytes with the LabVIEW form.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts LabVIEW JSON back to the default form, in place, for C# receivers.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            //deserialize into LabVIEW compatible C# and serialize into culture invariant string
            var body = JsonConvert.DeserializeObject<TestMonitorResultsDeletedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            // Overwrites the bytes with the default converters' output.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>Body string used in logging function.</summary>
        /// <returns>Returns body string.</returns>
        public string GetBodyLogString()
        {
            // Invariant culture keeps log output the same on every locale.
            return string.Empty
                 + string.Format(CultureInfo.InvariantCulture, $"{nameof(Results)}={{0}} | ", Results);
        }


        /// <summary>
        /// Mapping of LabVIEW classes to Json
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }

    /// <summary>
    /// Body of message TestMonitorRepairPathsRequest
    /// </summary>
    public class TestMonitorRepairPathsRequestBody
    {
        
    }

    /// <summary>Request for Test Monitor to repair any missing file paths.</summary>
    [Skyline.MessageBus.Message(Name = TestMonitorRepairPathsRequest.Name)]
    public class TestMonitorRepairPathsRequest : RequestMessage
    {
        /// <summary> Message Name.</summary>
        public const string Name = "TestMonitorRepairPathsRequest";

        /// <summary>
        /// Requests are routed to the queue named "TestMonitor", so only that service receives this
        /// request.
        /// </summary>
        private const string RoutingParam = "TestMonitor";

        //Generic Mapping
        /// <summary> Initializes a new instance of the <see cref="TestMonitorRepairPathsRequest"/> class.
        /// Maps GenericMessage object to a new instance of TestMonitorRepairPathsRequest.</summary>
        /// <param name="message">GenericMessage to be mapped.</param>
        public TestMonitorRepairPathsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary> Initializes a new instance of the <see cref="TestMonitorRepairPathsRequest "/> class.</summary>
        public TestMonitorRepairPathsRequest() : base(Name, _mimeType, RoutingParam)
        {
        }
    }

    /// <summary>
    /// Body of message TestMonitorRepairPathsResponse
    /// </summary>
    public class TestMonitorRepairPathsResponseBody
    {
        
    }

    /// <summary>Response to Test Monitor confirming that file paths have been repaired.</summary>
    [Skyline.MessageBus.Message(Name = TestMonitorRepairPathsResponse.Name)]
    public class TestMonitorRepairPathsResponse : ResponseMessage
    {


        /// <summary> Message Name.</summary>
        public const string Name = "TestMonitorRepairPathsResponse";

        //Generic Mapping
        /// <summary> Initializes a new instance of the <see cref="TestMonitorRepairPathsResponse"/> class.
        /// Maps GenericMessage object to a new instance of TestMonitorRepairPathsResponse.</summary>
        /// <param name="message">GenericMessage to be mapped.</param>
        public TestMonitorRepairPathsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary> Initializes a new instance of the <see cref="TestMonitorRepairPathsResponse "/> class.</summary>
        /// <param name="routingSource">RoutingSource containing ReplyTo and CorrelationId from the request that generated this response.</param>
        public TestMonitorRepairPathsResponse(IRoutingSource routingSource) : base(Name, _mimeType, routingSource.ReplyTo)
        {
            //Unless otherwise noted, every response message should be constructed with at least the request message's routing source.
            this.CorrelationId = routingSource.CorrelationId;
        }

        /// <summary> Initializes a new instance of the <see cref="TestMonitorRepairPathsResponse"/> class.</summary>
        /// <param name="routingSource">RoutingSource containing ReplyTo and CorrelationId from the request that generated this response.</param>
        /// <param name="error">Error object in the event of an error</param>
        public TestMonitorRepairPathsResponse(IRoutingSource routingSource, Error error) : base(Name, _mimeType, routingSource.ReplyTo)
        {
            //Unless otherwise noted, every response message should be constructed with at least the request message's routing source.
            this.CorrelationId = routingSource.CorrelationId;

            // The response still carries the request's CorrelationId, so the requester can match
            // an error reply to its request.
            this.Error = error;
        }
    }
}
