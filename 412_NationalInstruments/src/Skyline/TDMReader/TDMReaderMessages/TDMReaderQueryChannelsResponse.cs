/*
 * Wraps the answer to a channel query as a bus message whose JSON body carries a list of
 * FileInformation records under "fileInformation". A reply is addressed to the routing source's
 * ReplyTo, takes its CorrelationId, and carries either the file list or an Error. The
 * FileInformation property reads and writes a body that MessageBody builds once, empty or parsed
 * from the body string, and then caches. GetMessageBodyAsBytes serializes that cached body, and
 * ToLv and FromLv translate a raw generic body between the default and LabVIEW converters.
 */
namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// TDM Reader Response message
    /// </summary>
    public class TDMReaderQueryChannelsResponseBody
    {
        /// <summary>
        /// File information
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("fileInformation")]
        public System.Collections.Generic.List<FileInformation> FileInformation { get; set; }
    }
    /// <summary>
    /// TDM Reader Response message
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "TDMReaderQueryChannelsResponse")]
    public class TDMReaderQueryChannelsResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
    {
        public const string Name = "TDMReaderQueryChannelsResponse";
        /// <summary>
        /// Cached body used by the FileInformation getter and setter and by serialization.
        /// </summary>
        private TDMReaderQueryChannelsResponseBody _body;
        /// <summary>
        /// This constructor is needed by the message bus infrastructure.  Do not remove it!
        /// You should never call it explicitly.
        /// </summary>
        /// <param name="message">
        /// The generic message used to create the strongly-typed NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsResponse message.
        /// </param>
        public TDMReaderQueryChannelsResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Assigning FileInformation creates the body through MessageBody. The list is stored as
        /// given, so changes made to it before the body bytes are taken are serialized too.
        /// </summary>
        public TDMReaderQueryChannelsResponse(
                    NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, 
                    System.Collections.Generic.List<FileInformation> fileInformation) : 
                base("TDMReaderQueryChannelsResponse", "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.FileInformation = fileInformation;
        }
        
        /// <summary>
        /// Error reply with no file list. routingSource is dereferenced in the base call, so a null
        /// source throws before any body exists.
        /// </summary>
        public TDMReaderQueryChannelsResponse(
                    NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, 
                    NationalInstruments.Skyline.MessageBus.Error error) : 
                base("TDMReaderQueryChannelsResponse", "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }
        
        /// <summary>
        /// File information
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public System.Collections.Generic.List<FileInformation> FileInformation
        {
            get
            {
                return this.MessageBody.FileInformation;
            }
            set
            {
                this.MessageBody.FileInformation = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        private TDMReaderQueryChannelsResponseBody MessageBody
        {
            get
            {
                // Built once. For example, the body string {"fileInformation":[]} gives an empty
                // list, while an empty body string gives a body whose list is null.
                if ((_body == null))
                {
                    string bodyString = base.BodyString;
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsResponseBody();
                    }
                    else
                    {
                        _body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsResponseBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }
        
        /// <summary>
        /// Serializes whatever MessageBody holds at this moment, so the bytes reflect the latest
        /// property values.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(this.MessageBody, _converters));
        }
        
        /// <summary>
        /// Parses with the default converters, writes with the LabVIEW converter, and stores the
        /// result back into the same message. BodyBytes is replaced only once both steps succeed.
        /// </summary>
        public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsResponseBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Opposite direction of ToLv, for bodies arriving in the LabVIEW converter's form; the
        /// result is written in the default form.
        /// </summary>
        public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsResponseBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            // The list is formatted as one value by its own ToString under the invariant culture,
            // not element by element.
            return string.Empty + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "FileInformation={0} | ",
                    FileInformation) + "";
        }

        /// <summary>
        /// Read once at type initialization from MessageBase.DefaultConverters and used for every
        /// parse and write in the default form.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;
    }
}
