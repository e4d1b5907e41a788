using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.FileFetcher.FileFetcherMessages
{
    /// <summary>
    /// Wire shape of the broadcast body; "path" is the JSON name receivers read.
    /// </summary>
    public class FileFetcherAddedLocalFileNoticeBroadcastBody
    {
        [JsonProperty("path")]
        public string Path { get; set; }
    }

    /// <summary>
    /// FileFetcherAddedLocalFileNoticeBroadcast broadcast message.
    /// </summary>
    [Message(Name = Name)]
    public class FileFetcherAddedLocalFileNoticeBroadcast : BroadcastMessage
    {
        /// <summary>
        /// Name of the message.
        /// </summary>
        public const string Name = "FileFetcherAddedLocalFileNoticeBroadcast";

        /// <summary>Routing parameter for FileFetcherAddedLocalFileNoticeBroadcast</summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Construct message by converting from a generic message.
        /// </summary>
        /// <param name="message">The incoming message to deserialize.</param>
        public FileFetcherAddedLocalFileNoticeBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct message by explicit field values.
        /// </summary>
        /// <param name="path">The path of the added local file.</param>
        public FileFetcherAddedLocalFileNoticeBroadcast(string path) :
            base(Name, "application/json", "")
        {
            // Broadcasts go out with an empty routing parameter, unlike the routed requests.
            Path = path;
        }

        /// <summary>
        /// Kept out of JSON; the value is serialized through the body object.
        /// </summary>
        [JsonIgnore]
        public string Path
        {
            get
            {
                return MessageBody.Path;
            }
            set
            {
                MessageBody.Path = value;
            }
        }

        /// <summary>
        /// Null until first access; filled lazily from the received body text or created empty when
        /// the message is built here.
        /// </summary>
        private FileFetcherAddedLocalFileNoticeBroadcastBody _body;
        /// <summary>
        /// Make sure that message body is an object in this message class.
        /// </summary>
        [JsonIgnore]
        private FileFetcherAddedLocalFileNoticeBroadcastBody MessageBody
        {
            get
            {
                // Parsed once; later edits change the cached object only.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body gives a null Path instead of an exception.
                    _body = String.IsNullOrEmpty(bodyString) ? new FileFetcherAddedLocalFileNoticeBroadcastBody()
                        : JsonConvert.DeserializeObject<FileFetcherAddedLocalFileNoticeBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Return a byte array representing this message.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so a Path set after construction is sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Converts the body in place to the LabVIEW JSON form via the typed body.
        /// </summary>
        public static new void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<FileFetcherAddedLocalFileNoticeBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the body in place from the LabVIEW JSON form to the default form.
        /// </summary>
        public static new void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<FileFetcherAddedLocalFileNoticeBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        
        /// <summary>
        /// Single field log line, e.g. "Path=C:\a.txt | ".
        /// </summary>
        public string GetBodyLogString() => string.Empty

            + $"{nameof(Path)}={Path} | ";
    }
}
