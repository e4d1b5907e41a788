using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    /// <summary>
    /// The body for TagHistorianQueryRequest
    /// </summary>
    public class TagHistorianQueryRequestBody
    {
        /// <summary>
        /// Gets or sets Paths.
        /// The Tags in the tag system for which the user wants to get historic values. </summary>
        [JsonProperty("paths")]
        public List<string> Paths { get; set; }

        /// <summary>
        /// Gets or sets StartTime.
        /// The timestamp or the start of the time range for which all the values are to be returned. </summary>
        [JsonProperty("startTime")]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets EndTime.
        /// The timestamp or the end of the time range for which all the values are to be returned. </summary>
        [JsonProperty("endTime")]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets Skip.
        /// The number of values to ignore for every given TagPath.
        /// It is useful for example to not return data if all data has already been acquired.</summary>
        [JsonProperty("skip")]
        public Int32 Skip { get; set; }

        /// <summary>
        /// Gets or sets Take.
        /// The maximum number of values to return for every Tag from the TagHistorian.</summary>
        [JsonProperty("take")]
        public Int32 Take { get; set; }

        /// <summary>
        /// Gets or sets Decimation.
        /// Time decimation of returned values. The minimum time is 1 ms.</summary>
        [JsonProperty("decimation")]
        public Int32 Decimation { get; set; }

        /// <summary>
        /// Gets or sets SortOrder.
        /// Sort the values by age (Descending=Oldest data first, Ascending=Newest data first).</summary>
        [JsonProperty("sortOrder")]
        public SortOrder SortOrder { get; set; }
    }

    /// <summary>
    /// Class represents message TagHistorianQueryRequest
    /// </summary>
    [Message(Name = TagHistorianQueryRequest.Name)]
    public class TagHistorianQueryRequest : RequestMessage
    {
        /// <summary>
        /// Message name for TagHistorianQueryRequest
        /// </summary>
        public const string Name = "TagHistorianQueryRequest";

        /// <summary>
        /// Routing key handed to the base class by the typed constructor; it must match what the
        /// tag historian side listens on.
        /// </summary>
        private const string RoutingParam = "TagHistorian";

        /// <summary>
        /// Cached body, parsed at most once from BodyString and then reused by every property;
        /// setters write into this cache, not into the raw bytes.
        /// </summary>
        private TagHistorianQueryRequestBody _body;

        /// <summary>
        /// preconfigured default contructor
        /// </summary>
        /// <param name="header"></param>
        /// <param name="body"></param>
        [JsonConstructor]
        public TagHistorianQueryRequest(MessageHeader header, Byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// preconfigured default contructor
        /// </summary>
        /// <param name="paths">
        /// The Tags in the tag system for which the user wants to get historic values. </param>
        /// <param name="startTime">
        /// The timestamp or the start of the time range for which all the values are to be returned. </param>
        /// <param name="endTime">
        /// The timestamp or the end of the time range for which all the values are to be returned. </param>
        /// <param name="skip">
        /// The number of values to ignore for every given TagPath.
        /// It is useful for example to not return data if all data has already been acquired.</param>
        /// <param name="take">
        /// The maximum number of values to return for every Tag from the TagHistorian.</param>
        /// <param name="decimation">
        /// Time decimation of returned values. The minimum time is 1 ms.</param>
        /// <param name="sortOrder">
        /// Sort the values by age (Descending=Oldest data first, Ascending=Newest data first).</param>
        public TagHistorianQueryRequest(List<string> paths, DateTime startTime, DateTime endTime, Int32 skip, Int32 take, Int32 decimation, SortOrder sortOrder)
            : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody, so the first one creates an empty body,
            // because no bytes exist yet, and the rest fill it in.
            this.Paths = paths;
            this.StartTime = startTime;
            this.EndTime = endTime;
            this.Skip = skip;
            this.Take = take;
            this.Decimation = decimation;
            this.SortOrder = sortOrder;
        }

        /// <summary>
        /// Gets or sets Paths.
        /// The Tags in the tag system for which the user wants to get historic values. </summary>
        [JsonIgnore]
        public List<string> Paths
        {
            // Every accessor reads or writes the cached body, so setting a value before sending
            // changes what GetMessageBodyAsBytes produces.
            get { return MessageBody.Paths; }
            set { MessageBody.Paths = value; }
        }

        /// <summary>
        /// Gets or sets StartTime.
        /// The timestamp or the start of the time range for which all the values are to be returned. </summary>
        [JsonIgnore]
        public DateTime StartTime
        {
            get { return MessageBody.StartTime; }
            set { MessageBody.StartTime = value; }
        }

        /// <summary>
        /// Gets or sets EndTime.
        /// The timestamp or the end of the time range for which all the values are to be returned. </summary>
        [JsonIgnore]
        public DateTime EndTime
        {
            get { return MessageBody.EndTime; }
            set { MessageBody.EndTime = value; }
        }

        /// <summary>
        /// Gets or sets Skip.
        /// The number of values to ignore for every given TagPath.
        /// It is useful for example to not return data if all data has already been acquired.</summary>
        [JsonIgnore]
        public int Skip
        {
            get { return MessageBody.Skip; }
            set { MessageBody.Skip = value; }
        }

        /// <summary>
        /// Gets or sets Take.
        /// The maximum number of values to return for every Tag from the TagHistorian.</summary>
        [JsonIgnore]
        public int Take
        {
            get { return MessageBody.Take; }
            set { MessageBody.Take = value; }
        }

        /// <summary>
        /// Gets or sets Decimation.
        /// Time decimation of returned values. The minimum time is 1 ms.</summary>
        [JsonIgnore]
        public int Decimation
        {
            get { return MessageBody.Decimation; }
            set { MessageBody.Decimation = value; }
        }

        /// <summary>
        /// Gets or sets SortOrder.
        /// Sort the values by age (Descending=Oldest data first, Ascending=Newest data first).</summary>
        [JsonIgnore]
        public SortOrder SortOrder
        {
            get { return MessageBody.SortOrder; }
            set { MessageBody.SortOrder = value; }
        }

        /// <summary>
        /// Gets the deserialized message body.
        /// </summary>
        [JsonIgnore]
        private TagHistorianQueryRequestBody MessageBody
        {
            get
            {
                // Runs only on first access; after that, later changes to BodyString are not seen,
                // because the cached body wins.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or null body yields a body with default values such as zero skip,
                    // take and decimation and null paths, instead of a parse error.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagHistorianQueryRequestBody() : JsonConvert.DeserializeObject<TagHistorianQueryRequestBody>(bodyString, DefaultConverters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Returns a serialized body in byte form.
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, not the received bytes, so edits made through the
            // properties are included in the outgoing message.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, DefaultConverters));
        }

       /// <summary>
        /// Static converter to go to labview
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body in place from the default JSON form to the LabVIEW JSON form; a
            // null or invalid body makes the call throw.
            var body = JsonConvert.DeserializeObject<TagHistorianQueryRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Static converter from labview
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // This is the reverse of ToLv: LabVIEW JSON is read and written back with
            // DefaultConverters, so a round trip keeps only the fields that the body class
            // declares.
            var body = JsonConvert.DeserializeObject<TagHistorianQueryRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        /// <summary>
        /// Get the body as a log string.
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            // Paths is a list, so it is formatted with the list type's ToString rather than with
            // its elements; the dates use the invariant culture.
            var result = string.Empty
                + string.Format(CultureInfo.InvariantCulture, "Paths={0} | ", Paths)
                + string.Format(CultureInfo.InvariantCulture, "StartTime={0} | ", StartTime)
                + string.Format(CultureInfo.InvariantCulture, "EndTime={0} | ", EndTime)
                + string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip)
                + string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take)
                + string.Format(CultureInfo.InvariantCulture, "Decimation={0} | ", Decimation)
                + string.Format(CultureInfo.InvariantCulture, "SortOrder={0} | ", SortOrder);
            return result;
        }
    }
}
