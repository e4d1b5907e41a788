namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// Property contains a name, type, and value.
    /// </summary>
    /// <example>
    /// { name: A_Property, type:S, value: Hello }
    /// { name: HNumber, type:I32, value: 0 }
    /// </example>
    public class Property
    {
        /// <summary>
        /// Public parameterless constructor that the serializer uses when reading a property entry.
        /// </summary>
        [Newtonsoft.Json.JsonConstructorAttribute()]
        public Property()
        {
        }
        /// <summary>
        /// Property name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// Property data type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("type")]
        public string Type { get; set; }
        /// <summary>
        /// Property value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("value")]
        public string Value { get; set; }
    }
    
    /// <summary>
    /// Information about groups, group properties, channels and channel properties in a file.
    /// This information is paginated, which means if a file has 1,000 groups and only
    /// 10 of the groups are sent in this message, the totalCounts will have 1,000 for the
    /// group count. If no channels are sent in the message, because the channel count is
    /// zero for each group, then the totalCounts for channels should all be zero too.
    /// </summary>
    public class PropertiesAndCount
    {
        [Newtonsoft.Json.JsonConstructorAttribute()]
        public PropertiesAndCount()
        {
        }
        /// <summary>
        /// List of properties of a file, group, or channel.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("properties")]
        public System.Collections.Generic.List<Property> Properties { get; set; }
        /// <summary>
        /// Total count of properties for a file, group, or channel.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }
    
    /// <summary>
    /// One channel within a group. DataCount is a long, so very long channels fit. By the request
    /// comments it is filled only when channel length is calculated.
    /// </summary>
    public class ChannelInformation
    {
        [Newtonsoft.Json.JsonConstructorAttribute()]
        public ChannelInformation()
        {
        }
        /// <summary>
        /// Channel name which cannot be empty or null. Leading and/or trailing
        /// spaces are removed by file panel.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// Channel data type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dataType")]
        public string DataType { get; set; }
        /// <summary>
        /// Channel data length (number of data values contained in the channel).
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dataCount")]
        public long DataCount { get; set; }
        /// <summary>
        /// Channel properties.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("properties")]
        public PropertiesAndCount Properties { get; set; }
    }
    
    /// <summary>
    /// One group within a file. Channels has no JsonProperty attribute, so it is serialized under
    /// its C# name "Channels".
    /// </summary>
    public class GroupInformation
    {
        [Newtonsoft.Json.JsonConstructorAttribute()]
        public GroupInformation()
        {
        }
        /// <summary>
        /// Group name which cannot be empty or null. Leading and/or trailing
        /// spaces are removed by file panel.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// Group properties.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("properties")]
        public PropertiesAndCount Properties { get; set; }
        /// <summary>
        /// Group channels.
        /// </summary>
        public System.Collections.Generic.List<ChannelInformation> Channels { get; set; }
    }
    
    /// <summary>
    /// File information
    /// </summary>
    public class FileInformation
    {
        /// <summary>
        /// Groups and TimeUtcOffsetHours have no JsonProperty attribute, so they use their C# names
        /// on the wire. TimeUtcOffsetHours is a double, which allows offsets that are not whole
        /// hours, such as 5.5.
        /// </summary>
        [Newtonsoft.Json.JsonConstructorAttribute()]
        public FileInformation()
        {
        }
        /// <summary>
        /// The full path to a file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fileId")]
        public string FileId { get; set; }
        /// <summary>
        /// File properties.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("properties")]
        public PropertiesAndCount Properties { get; set; }
        /// <summary>
        /// File groups
        /// </summary>
        public System.Collections.Generic.List<GroupInformation> Groups { get; set; }
        /// <summary>
        /// UTC offset in hours for time properties that are returned in the
        /// file information.
        /// Default is 0
        /// </summary>
        public double TimeUtcOffsetHours { get; set; }
    }
    
    /// <summary>
    /// TDM Reader Response message
    /// </summary>
    public class TDMReaderQueryFilesResponseBody
    {
        /// <summary>
        /// File information
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fileInformation")]
        public System.Collections.Generic.List<FileInformation> FileInformation { get; set; }
    }
    
    /// <summary>
    /// TDM Reader Response message
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "TDMReaderQueryFilesResponse")]
    public class TDMReaderQueryFilesResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
    {
        /// <summary>
        /// Must match the MessageAttribute name and the type string passed to base. Change all
        /// three together.
        /// </summary>
        public const string Name = "TDMReaderQueryFilesResponse";
        /// <summary>
        /// Cached body, built on first access and reused by FileInformation.
        /// </summary>
        private TDMReaderQueryFilesResponseBody _body;
        /// <summary>
        /// This constructor is needed by the message bus infrastructure.  Do not remove it!
        /// You should never call it explicitly.
        /// </summary>
        /// <param name="message">
        /// The generic message used to create the strongly-typed NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesResponse message.
        /// </param>
        public TDMReaderQueryFilesResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Success reply. ReplyTo and CorrelationId are taken from the request so the reply reaches
        /// and matches the caller. routingSource must not be null.
        /// </summary>
        public TDMReaderQueryFilesResponse(
                    NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, 
                    System.Collections.Generic.List<FileInformation> fileInformation) : 
                base("TDMReaderQueryFilesResponse", "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.FileInformation = fileInformation;
        }
        
        /// <summary>
        /// Error reply. FileInformation stays null in the body.
        /// </summary>
        public TDMReaderQueryFilesResponse(
                    NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, 
                    NationalInstruments.Skyline.MessageBus.Error error) : 
                base("TDMReaderQueryFilesResponse", "application/json", routingSource.ReplyTo)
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
        private TDMReaderQueryFilesResponseBody MessageBody
        {
            get
            {
                // The body is parsed once. The nested file, group and channel objects are built
                // here.
                if ((_body == null))
                {
                    string bodyString = base.BodyString;
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesResponseBody();
                    }
                    else
                    {
                        // Invalid JSON throws on the first FileInformation read, not at
                        // construction.
                        _body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesResponseBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }
        
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the whole nested tree. Members without an attribute keep their C# names.
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(this.MessageBody, _converters));
        }
        
        /// <summary>
        /// Rewrites BodyBytes in place into the LabVIEW form, including every nested group, channel
        /// and property list.
        /// </summary>
        public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesResponseBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Reverse of ToLv. LabVIEW JSON is parsed into the same nested types and written back in
        /// the bus form.
        /// </summary>
        public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
        {
            NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesResponseBody body = null;
            body = Newtonsoft.Json.JsonConvert.DeserializeObject<NationalInstruments.Skyline.TDMReader.TDMReaderMessages.TDMReaderQueryFilesResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Logs only the list's string form, not the nested details.
        /// </summary>
        public string GetBodyLogString()
        {
            return string.Empty + string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "FileInformation={0} | ",
                    FileInformation) + "";
        }

        /// <summary>
        /// Shared converters, so nested types are read and written the same way.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;
    }
}
