/*
 * Carries the list of group names returned for a get-groups request, as a bus message with a JSON
 * TDMReaderGetGroupsResponseBody. A reply is built from the request's routing source, which
 * supplies the destination and the correlation id, and holds either a Groups list or an Error.
 * Groups reads and writes a body that MessageBody creates once and caches, and that cached body is
 * what GetMessageBodyAsBytes serializes. ToLv and FromLv re-encode a raw generic body between the
 * default and LabVIEW converters.
 */
namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// Response for get groups
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "TDMReaderGetGroupsResponse")]
    public class TDMReaderGetGroupsResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
    {
        public const string Name = "TDMReaderGetGroupsResponse";
        /// <summary>
        /// Filled lazily by MessageBody; null means the body has not been parsed or created yet.
        /// </summary>
        private TDMReaderGetGroupsResponseBody _body;
        /// <summary>
        /// This constructor is needed by the message bus infrastructure.  Do not remove it!
        /// You should never call it explicitly.
        /// </summary>
        /// <param name="message">
        /// The generic message used to create the strongly-typed NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetGroupsResponse message.
        /// </param>
        public TDMReaderGetGroupsResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Both the reply destination and the correlation id come from routingSource, which must be
        /// non-null because the base call reads it first.
        /// </summary>
        public TDMReaderGetGroupsResponse(
                    NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, 
                    NamesList groups) : 
                base("TDMReaderGetGroupsResponse", "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Groups = groups;
        }
        
        /// <summary>
        /// Failure reply; the body is left uncreated, so Groups stays null unless it is set
        /// afterwards.
        /// </summary>
        public TDMReaderGetGroupsResponse(
                    NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, 
                    NationalInstruments.Skyline.MessageBus.Error error) : 
                base("TDMReaderGetGroupsResponse", "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }
        
        /// <summary>
        /// The group names live in the body object; JsonIgnore keeps this wrapper's view of them
        /// out of any Json.NET serialization of the message object itself.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public NamesList Groups
        {
            get
            {
                return this.MessageBody.Groups;
            }
            set
            {
                this.MessageBody.Groups = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        private TDMReaderGetGroupsResponseBody MessageBody
        {
            get
            {
                // The base body string is read only on this first access; a null or empty string
                // gives a new body with Groups null.
                if ((_body == null))
                {
                    string bodyString = base.BodyString;
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetGroupsResponseBody();
                    }
                    else
                    {
                        _body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetGroupsResponseBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }
        
        /// <summary>
        /// Reading MessageBody here means a reply that was never touched is still parsed and
        /// written back out, not copied as raw text.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(this.MessageBody, _converters));
        }
        
        /// <summary>
        /// Converts the raw body to the LabVIEW converter's form; a malformed body throws before
        /// BodyBytes is changed.
        /// </summary>
        public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetGroupsResponseBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetGroupsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Reverse of ToLv: it parses with the LabVIEW converter and writes with the default
        /// converters.
        /// </summary>
        public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetGroupsResponseBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderGetGroupsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Formats "Groups=&lt;value&gt; | " with the invariant culture; a null list prints as
        /// "Groups= | ".
        /// </summary>
        public string GetBodyLogString()
        {
            return string.Empty + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "Groups={0} | ",
                    Groups) + "";
        }

        /// <summary>
        /// Default converters, shared by all instances and by both static conversion methods.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;
    }
}
