namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// TDM Reader Message to perform QueryFiles operation
    /// </summary>
    public class TDMReaderQueryFilesRequestBody
    {
        /// <summary>
        /// List of file identifiers to search on. Do not specify fileIds to search
        /// all files. Parent directory must be specified to search all files.
        /// The names are case-sensitive.
        /// The full path is required to specify a file in this parameter.
        /// </summary>
        public System.Collections.Generic.List<string> FileIds { get; set; }
        /// <summary>
        /// Calculate the number of data values in each channel. Depending on the
        /// file size, this option may significantly slow the file searching process.
        /// Default is false
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("calculateChannelLength")]
        public System.Nullable<bool> CalculateChannelLength { get; set; }
    }
    /// <summary>
    /// TDM Reader Message to perform QueryFiles operation
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "TDMReaderQueryFilesRequest")]
    public class TDMReaderQueryFilesRequest : NationalInstruments.Skyline.MessageBus.RequestMessage
    {
        /// <summary>
        /// Must match the MessageAttribute name and the type string passed to base. Change all
        /// three together.
        /// </summary>
        public const string Name = "TDMReaderQueryFilesRequest";
        /// <summary>
        /// This message's routing parameters.  Do not remove!
        /// </summary>
        private const string RoutingParam = "TDMReader";
        /// <summary>
        /// Cached body, created on first access and shared by FileIds and CalculateChannelLength.
        /// </summary>
        private TDMReaderQueryFilesRequestBody _body;
        /// <summary>
        /// This constructor is needed by the message bus infrastructure.  Do not remove it!
        /// You should never call it explicitly.
        /// </summary>
        /// <param name="message">
        /// The generic message used to create the strongly-typed NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesRequest message.
        /// </param>
        public TDMReaderQueryFilesRequest(NationalInstruments.Skyline.MessageBus.GenericMessage message) : 
                base(message)
        {
        }
        /// <summary>
        /// Outgoing request routed by the fixed value "TDMReader". A null fileIds is serialized as
        /// null, which by the property's own comment means search all files. A null
        /// calculateChannelLength is also sent as null, and the documented default is false.
        /// </summary>
        public TDMReaderQueryFilesRequest(
                    System.Collections.Generic.List<string> fileIds, 
                    System.Nullable<bool> calculateChannelLength) : 
                base("TDMReaderQueryFilesRequest", "application/json", "TDMReader")
        {
            // Each setter creates the empty body on first use, because a new message has no body
            // text.
            this.FileIds = fileIds;
            this.CalculateChannelLength = calculateChannelLength;
        }
        /// <summary>
        /// List of file identifiers to search on. Do not specify fileIds to search
        /// all files. Parent directory must be specified to search all files.
        /// The names are case-sensitive.
        /// The full path is required to specify a file in this parameter.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public System.Collections.Generic.List<string> FileIds
        {
            get
            {
                return this.MessageBody.FileIds;
            }
            set
            {
                this.MessageBody.FileIds = value;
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
        private TDMReaderQueryFilesRequestBody MessageBody
        {
            get
            {
                // The body is parsed only once. Later reads go through the cached object.
                if ((_body == null))
                {
                    string bodyString = base.BodyString;
                    // An empty body gives defaults: FileIds null and CalculateChannelLength null.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesRequestBody();
                    }
                    else
                    {
                        // Malformed JSON throws on the first property read, not in the
                        // constructor.
                        _body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesRequestBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }
        
        protected override byte[] GetMessageBodyAsBytes()
        {
            // FileIds has no JsonProperty attribute, so it is written under its C# name "FileIds".
            // CalculateChannelLength is written as "calculateChannelLength". Renaming the C#
            // property changes the wire name of FileIds.
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(this.MessageBody, _converters));
        }
        
        /// <summary>
        /// Converts BodyBytes in place into the LabVIEW JSON form. FileIds keeps its C# name there
        /// as well.
        /// </summary>
        public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesRequestBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Converts LabVIEW JSON back into the bus form in place. The same body type is used in
        /// both directions.
        /// </summary>
        public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesRequestBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// The list is logged as its type's string form, not element by element. A null value is
        /// logged as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            return string.Empty + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "FileIds={0} | ",
                    FileIds) + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "CalculateChannelLength={0} | ",
                    CalculateChannelLength) + "";
        }

        /// <summary>
        /// Shared by parsing and writing, so the two directions agree on the bus form.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;
    }
}
