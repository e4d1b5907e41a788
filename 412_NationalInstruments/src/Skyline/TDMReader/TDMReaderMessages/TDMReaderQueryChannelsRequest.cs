namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// TDM Reader Message to perform QueryChannels operation
    /// </summary>
    public class TDMReaderQueryChannelsRequestBody
    {
        /// <summary>
        /// List of channel specifications to search on. Only searches to the
        /// specified level. Either file id or path are required. Group names
        /// are required to query channels.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("channelSpecifications")]
        public System.Collections.Generic.List<OneChannelSpecifier> ChannelSpecifications { get; set; }
        /// <summary>
        /// Calculate the number of data values in each channel. Depending on the
        /// file size, this option may significantly slow the file searching process.
        /// Default is false
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("calculateChannelLength")]
        public System.Nullable<bool> CalculateChannelLength { get; set; }
    }
    /// <summary>
    /// TDM Reader Message to perform QueryChannels operation
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "TDMReaderQueryChannelsRequest")]
    public class TDMReaderQueryChannelsRequest : NationalInstruments.Skyline.MessageBus.RequestMessage
    {
        /// <summary>
        /// Must match the MessageAttribute name and the type string passed to base. Change all
        /// three together.
        /// </summary>
        public const string Name = "TDMReaderQueryChannelsRequest";
        /// <summary>
        /// This message's routing parameters.  Do not remove!
        /// </summary>
        private const string RoutingParam = "TDMReader";
        /// <summary>
        /// Cached body, shared by ChannelSpecifications and CalculateChannelLength.
        /// </summary>
        private TDMReaderQueryChannelsRequestBody _body;
        /// <summary>
        /// This constructor is needed by the message bus infrastructure.  Do not remove it!
        /// You should never call it explicitly.
        /// </summary>
        /// <param name="message">
        /// The generic message used to create the strongly-typed NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsRequest message.
        /// </param>
        public TDMReaderQueryChannelsRequest(NationalInstruments.Skyline.MessageBus.GenericMessage message) : 
                base(message)
        {
        }
        /// <summary>
        /// Outgoing request routed by the fixed value "TDMReader". Both arguments may be null and
        /// are sent as JSON null. By the property comment, the default for channel length is false.
        /// </summary>
        public TDMReaderQueryChannelsRequest(
                    System.Collections.Generic.List<OneChannelSpecifier> channelSpecifications, 
                    System.Nullable<bool> calculateChannelLength) : 
                base("TDMReaderQueryChannelsRequest", "application/json", "TDMReader")
        {
            // Each setter builds the empty body first, because a new message has no body text.
            this.ChannelSpecifications = channelSpecifications;
            this.CalculateChannelLength = calculateChannelLength;
        }
        /// <summary>
        /// List of channel specifications to search on. Only searches to the
        /// specified level. Either file id or path are required. Group names
        /// are required to query channels.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public System.Collections.Generic.List<OneChannelSpecifier> ChannelSpecifications
        {
            get
            {
                return this.MessageBody.ChannelSpecifications;
            }
            set
            {
                this.MessageBody.ChannelSpecifications = value;
            }
        }
        
        /// <summary>
        /// Calculate the number of data values in each channel. Depending on the
        /// file size, this option may significantly slow the file searching process.
        /// Default is false
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public System.Nullable<bool> CalculateChannelLength
        {
            get
            {
                return this.MessageBody.CalculateChannelLength;
            }
            set
            {
                this.MessageBody.CalculateChannelLength = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        private TDMReaderQueryChannelsRequestBody MessageBody
        {
            get
            {
                // The body is parsed once, and each specifier object is created at that point.
                if ((_body == null))
                {
                    string bodyString = base.BodyString;
                    // An empty body gives null for both fields.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsRequestBody();
                    }
                    else
                    {
                        // Malformed JSON throws here on the first property read.
                        _body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsRequestBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }
        
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes "channelSpecifications" and "calculateChannelLength" from the cached body.
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(this.MessageBody, _converters));
        }
        
        /// <summary>
        /// Converts BodyBytes in place into the LabVIEW JSON form. Any cached body on a message
        /// object is not updated.
        /// </summary>
        public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsRequestBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Converts LabVIEW JSON back to the bus form in place, using the same body type.
        /// </summary>
        public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsRequestBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryChannelsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// The list is logged as its type's string form. The flag is logged as True, False or
        /// empty.
        /// </summary>
        public string GetBodyLogString()
        {
            return string.Empty + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "ChannelSpecifications={0} | ",
                    ChannelSpecifications) + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "CalculateChannelLength={0} | ",
                    CalculateChannelLength) + "";
        }

        /// <summary>
        /// The same converters are used for reading and writing the bus form.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;
    }
}
