/*
 * Wraps a request for the channel names of one group in a file as a bus message whose JSON body is
 * a TDMReaderGetChannelsRequestBody. The typed properties FileId, GroupName and Limits read and
 * write one body object, which MessageBody builds lazily and caches in _body. MessageBody builds
 * that object either empty or parsed from the message's body string. GetMessageBodyAsBytes
 * serializes that same cached object, so property edits made before the bytes are taken reach the
 * wire. The static ToLv and FromLv re-encode a generic message's raw body between the default
 * converters and the LabVIEW converter, without building a typed message.
 */
namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// TDM Reader Request message to Get Channels from a file
    /// </summary>
    public class TDMReaderGetChannelsRequestBody
    {
        /// <summary>
        /// Id of the associated file.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("fileId")]
        public string FileId { get; set; }
        /// <summary>
        /// Name of the group associated.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("groupName")]
        public string GroupName { get; set; }
        /// <summary>
        /// Specifies which channels should be returned.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("limits")]
        public SkipTakeReturnCount Limits { get; set; }
    }
    /// <summary>
    /// TDM Reader Request message to Get Channels from a file
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "TDMReaderGetChannelsRequest")]
    public class TDMReaderGetChannelsRequest : NationalInstruments.Skyline.MessageBus.RequestMessage
    {
        /// <summary>
        /// Same string as the MessageAttribute name and as the first argument the building
        /// constructor passes to the base.
        /// </summary>
        public const string Name = "TDMReaderGetChannelsRequest";
        /// <summary>
        /// This message's routing parameters.  Do not remove!
        /// </summary>
        private const string RoutingParam = "TDMReader";
        /// <summary>
        /// Cached body: null until MessageBody is first read, after which every typed property
        /// reads and writes this one object.
        /// </summary>
        private TDMReaderGetChannelsRequestBody _body;
        /// <summary>
        /// This constructor is needed by the message bus infrastructure.  Do not remove it!
        /// You should never call it explicitly.
        /// </summary>
        /// <param name="message">
        /// The generic message used to create the strongly-typed NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsRequest message.
        /// </param>
        public TDMReaderGetChannelsRequest(NationalInstruments.Skyline.MessageBus.GenericMessage message) : 
                base(message)
        {
        }
        /// <summary>
        /// Builds an outgoing request with the message name, a JSON content type and a routing
        /// string equal to RoutingParam. Each assignment below goes through MessageBody, so the
        /// first one creates the body object.
        /// </summary>
        public TDMReaderGetChannelsRequest(
                    string fileId, 
                    string groupName, 
                    SkipTakeReturnCount limits) : 
                base("TDMReaderGetChannelsRequest", "application/json", "TDMReader")
        {
            this.FileId = fileId;
            this.GroupName = groupName;
            this.Limits = limits;
        }
        /// <summary>
        /// Id of the associated file.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public string FileId
        {
            get
            {
                return this.MessageBody.FileId;
            }
            set
            {
                this.MessageBody.FileId = value;
            }
        }
        
        /// <summary>
        /// Name of the group associated.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public string GroupName
        {
            get
            {
                return this.MessageBody.GroupName;
            }
            set
            {
                this.MessageBody.GroupName = value;
            }
        }
        
        /// <summary>
        /// Specifies which channels should be returned.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public SkipTakeReturnCount Limits
        {
            get
            {
                return this.MessageBody.Limits;
            }
            set
            {
                this.MessageBody.Limits = value;
            }
        }
        
        /// <summary>
        /// Parses the body at most once; after _body is set, later changes to the base body string
        /// are not seen by the typed properties.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        private TDMReaderGetChannelsRequestBody MessageBody
        {
            get
            {
                if ((_body == null))
                {
                    string bodyString = base.BodyString;
                    // A null or empty body string gives a body with FileId, GroupName and Limits
                    // all null, the same state a newly built request starts from.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsRequestBody();
                    }
                    else
                    {
                        // Parsing uses the same default converters that GetMessageBodyAsBytes
                        // writes with, so reading and writing share one converter set.
                        _body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsRequestBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }
        
        /// <summary>
        /// Reading MessageBody here means an untouched incoming message is parsed and
        /// re-serialized, not passed through as its original string.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(this.MessageBody, _converters));
        }
        
        /// <summary>
        /// Rewrites a generic message's raw body in place: it parses with the default converters,
        /// then writes with the LabVIEW converter. If parsing throws, BodyBytes keeps its old value
        /// because the assignment comes last.
        /// </summary>
        public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsRequestBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Reverse direction of ToLv: it parses with the LabVIEW converter and writes with the
        /// default converters, back into the same message.
        /// </summary>
        public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsRequestBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// For FileId "a" and GroupName "b" this gives "FileId=a | GroupName=b | Limits=... | ",
        /// where the last field is whatever Limits' ToString returns. A null value prints as empty,
        /// and formatting uses the invariant culture.
        /// </summary>
        public string GetBodyLogString()
        {
            return string.Empty + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "FileId={0} | ",
                    FileId) + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "GroupName={0} | ",
                    GroupName) + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "Limits={0} | ",
                    Limits) + "";
        }

        /// <summary>
        /// Converter set read once when the type is initialized and shared by every instance and by
        /// both static methods.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;
    }
}
