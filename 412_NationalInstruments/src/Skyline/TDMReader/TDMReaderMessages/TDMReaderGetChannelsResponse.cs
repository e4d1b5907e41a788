/*
 * Wraps the reply to a get-channels request as a bus message whose JSON body holds a NamesList of
 * channel names. Both building constructors address the reply to the source's ReplyTo and copy its
 * CorrelationId; one fills Channels, the other sets an Error instead. Channels is backed by a body
 * that MessageBody parses or creates once and then caches, and GetMessageBodyAsBytes serializes
 * that cached body. ToLv and FromLv convert a raw generic body between the default and LabVIEW
 * converters.
 */
namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// TDM Reader Response message to Get Channels from a file
    /// </summary>
    public class TDMReaderGetChannelsResponseBody
    {
        /// <summary>
        /// List of channel names.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("channels")]
        public NamesList Channels { get; set; }
    }
    /// <summary>
    /// TDM Reader Response message to Get Channels from a file
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "TDMReaderGetChannelsResponse")]
    public class TDMReaderGetChannelsResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
    {
        public const string Name = "TDMReaderGetChannelsResponse";
        /// <summary>
        /// Cached body; in the error constructor it stays null until something reads MessageBody.
        /// </summary>
        private TDMReaderGetChannelsResponseBody _body;
        /// <summary>
        /// This constructor is needed by the message bus infrastructure.  Do not remove it!
        /// You should never call it explicitly.
        /// </summary>
        /// <param name="message">
        /// The generic message used to create the strongly-typed NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsResponse message.
        /// </param>
        public TDMReaderGetChannelsResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Success reply. routingSource must not be null, since ReplyTo is read while the base call
        /// is evaluated. CorrelationId is copied from it, so the reply carries the same id as the
        /// request it answers.
        /// </summary>
        public TDMReaderGetChannelsResponse(
                    NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, 
                    NamesList channels) : 
                base("TDMReaderGetChannelsResponse", "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Channels = channels;
        }
        
        /// <summary>
        /// Error reply. Channels is never assigned here, so a body serialized later is an empty
        /// body with no channel list next to the error.
        /// </summary>
        public TDMReaderGetChannelsResponse(
                    NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, 
                    NationalInstruments.Skyline.MessageBus.Error error) : 
                base("TDMReaderGetChannelsResponse", "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }
        
        /// <summary>
        /// List of channel names.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public NamesList Channels
        {
            get
            {
                return this.MessageBody.Channels;
            }
            set
            {
                this.MessageBody.Channels = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        private TDMReaderGetChannelsResponseBody MessageBody
        {
            get
            {
                // Created on first access only; an incoming message with an empty body string
                // yields a body whose Channels reads as null.
                if ((_body == null))
                {
                    string bodyString = base.BodyString;
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsResponseBody();
                    }
                    else
                    {
                        _body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsResponseBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }
        
        /// <summary>
        /// Serializes the cached body, first creating an empty one if none exists yet.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(this.MessageBody, _converters));
        }
        
        /// <summary>
        /// Converts a generic message body in place, from default-converter JSON to
        /// LabVIEW-converter JSON; FromLv goes the other way. BodyBytes is replaced only after both
        /// the parse and the write succeed.
        /// </summary>
        public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsResponseBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }
        
        public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsResponseBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetChannelsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Produces "Channels=&lt;value&gt; | ", with the NamesList formatted by its own ToString
        /// under the invariant culture; a null list prints as "Channels= | ".
        /// </summary>
        public string GetBodyLogString()
        {
            return string.Empty + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "Channels={0} | ",
                    Channels) + "";
        }

        /// <summary>
        /// Shared converter set drawn from MessageBase.DefaultConverters, the same source the
        /// request class uses.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;
    }
}
