/*
 * Defines the JSON shapes for a TDM reader request that lists a file's groups, and the message
 * that carries one over the message bus. The message keeps its typed body in a cache that is
 * filled on first access, either parsed from the incoming BodyString or created empty. The FileId
 * and Limits properties read and write through that cache. Sending serializes the cached body with
 * the default converters into UTF-8 bytes, while ToLv and FromLv rewrite a raw message's bytes
 * between the default JSON layout and the LabVIEW layout.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.TDMReader.TDMReaderMessages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// Names one channel by file, group and channel name; the JsonProperty attributes fix the JSON
    /// keys, so renaming a C# property leaves the wire format unchanged.
    /// </summary>
    public class OneChannelSpecifier
    {
        [JsonConstructor]
        public OneChannelSpecifier()
        {}
        [JsonProperty("fileId")]
        public string FileId { get; set; }
        [JsonProperty("groupName")]
        public string GroupName { get; set; }
        [JsonProperty("channelName")]
        public string ChannelName { get; set; }
    }
    /// <summary>
    /// Nullable numeric fields can carry no value at all, while the plain bool flags always have
    /// one and stay false when absent from the JSON.
    /// </summary>
    public class DataWindow
    {
        [JsonConstructor]
        public DataWindow()
        {}
        [JsonProperty("xmin")]
        public double? Xmin { get; set; }
        [JsonProperty("xmax")]
        public double? Xmax { get; set; }
        [JsonProperty("xlog")]
        public bool Xlog { get; set; }
        [JsonProperty("ymin")]
        public double? Ymin { get; set; }
        [JsonProperty("ymax")]
        public double? Ymax { get; set; }
        [JsonProperty("ylog")]
        public bool Ylog { get; set; }
        [JsonProperty("decimatex")]
        public int? Decimatex { get; set; }
        [JsonProperty("decimatey")]
        public int? Decimatey { get; set; }
        [JsonProperty("showPoints")]
        public bool ShowPoints { get; set; }
        [JsonProperty("showLines")]
        public bool ShowLines { get; set; }
        [JsonProperty("filter")]
        public string Filter { get; set; }
        [JsonProperty("filterChannels")]
        public List<OneChannelSpecifier> FilterChannels { get; set; }
        [JsonProperty("xminStringData")]
        public string XminStringData { get; set; }
        [JsonProperty("xmaxStringData")]
        public string XmaxStringData { get; set; }
        [JsonProperty("outputObjectNames")]
        public List<string> OutputObjectNames { get; set; }
        [JsonProperty("function")]
        public string Function { get; set; }
        [JsonProperty("sort")]
        public string Sort { get; set; }
        [JsonProperty("useWaveformProperties")]
        public bool? UseWaveformProperties { get; set; }
        [JsonProperty("groupBy")]
        public string GroupBy { get; set; }
        [JsonProperty("groupStride")]
        public int? GroupStride { get; set; }
        [JsonProperty("groupChannels")]
        public List<OneChannelSpecifier> GroupChannels { get; set; }
        [JsonProperty("maxGroupsToReturn")]
        public int? MaxGroupsToReturn { get; set; }
        [JsonProperty("sortChannels")]
        public List<OneChannelSpecifier> SortChannels { get; set; }
        [JsonProperty("groupItemIndexStart")]
        public int? GroupItemIndexStart { get; set; }
        [JsonProperty("groupItemMaxCount")]
        public int? GroupItemMaxCount { get; set; }
        [JsonProperty("ignoreXForDecimation")]
        public bool? IgnoreXforDecimation { get; set; }
    }
    public class XYChannels
    {
        [JsonConstructor]
        public XYChannels()
        {}
        [JsonProperty("xChannel")]
        public OneChannelSpecifier Xchannel { get; set; }
        [JsonProperty("yChannels")]
        public List<OneChannelSpecifier> Ychannels { get; set; }
        [JsonProperty("dataWindow")]
        public DataWindow DataWindow { get; set; }
    }
    public class ChannelSpecifications
    {
        [JsonConstructor]
        public ChannelSpecifications()
        {}
        [JsonProperty("xyChannels")]
        public List<XYChannels> XYChannels { get; set; }
    }
    /// <summary>
    /// Paging limits: skip and take are plain ints, so a missing JSON value deserializes as 0, and
    /// returnCount defaults to false.
    /// </summary>
    public class SkipTakeReturnCount
    {
        [JsonConstructor]
        public SkipTakeReturnCount()
        {}
        [JsonProperty("skip")]
        public int Skip { get; set; }
        [JsonProperty("take")]
        public int Take { get; set; }
        [JsonProperty("returnCount")]
        public bool ReturnCount { get; set; }
    }
    /// <summary>
    /// A list of names with a separate integer total count, which deserializes as 0 when absent.
    /// </summary>
    public class NamesList
    {
        [JsonConstructor]
        public NamesList()
        {}
        [JsonProperty("names")]
        public List<string> Names { get; set; }
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }
    /// <summary>
    /// The payload object; its two properties become the JSON keys fileId and limits.
    /// </summary>
    public class TDMReaderGetGroupsRequestBody
    {
        public TDMReaderGetGroupsRequestBody()
        {

        }

        /// @brief TDM file Id, or .tdm file path.
        [JsonProperty("fileId")]
        public String FileId { get; set; }

        /// @brief Limits on the response - skip and return up to this number of channels.
        [JsonProperty("limits")]
        public SkipTakeReturnCount Limits { get; set; }
    }

    /// <summary>
    /// The Message attribute and the typed constructor both use the Name constant, so the
    /// registered name and the name sent stay the same.
    /// </summary>
    [Message(Name = Name)]
    public class TDMReaderGetGroupsRequest : RequestMessage
    {
        public const string Name = "TDMReaderGetGroupsRequest";
        private const string RoutingParam = "TDMReader";

        /// <summary>
        /// Taken once from the base DefaultConverters and reused for parsing, sending and both
        /// LabVIEW conversions, so every default-format path shares one converter set.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        // Constructors
        public TDMReaderGetGroupsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Each assignment goes through MessageBody, so the body cache is created here before any
        /// bytes are built.
        /// </summary>
        public TDMReaderGetGroupsRequest(String fileId, SkipTakeReturnCount limits) : base(Name, "application/json", RoutingParam)
        {
            this.FileId = fileId;
            this.Limits = limits;
        }

        /// <summary>
        /// Null until MessageBody is first read; after that it holds the body, and BodyString is
        /// not parsed again.
        /// </summary>
        private TDMReaderGetGroupsRequestBody _body = null;
        /// <summary>
        /// Reading MessageBody here means a message built from a GenericMessage is parsed and then
        /// re-serialized rather than sent as its original text.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
			var bodyToSend = JsonConvert.SerializeObject(MessageBody, _converters);
			return System.Text.Encoding.UTF8.GetBytes(bodyToSend);
        }

        // Members
        [JsonIgnore]
        public String FileId
        {
            get{ return this.MessageBody.FileId; }
            set{ this.MessageBody.FileId = value; }
        }

        [JsonIgnore]
        public SkipTakeReturnCount Limits
        {
            get{ return this.MessageBody.Limits; }
            set{ this.MessageBody.Limits = value; }
        }

        // Helper Methods
        [JsonIgnore]
        private TDMReaderGetGroupsRequestBody MessageBody {
			get {
				if (_body == null) {
					var bodyStr = this.BodyString;
					// A null or empty body gives a fresh object whose FileId and Limits are null,
					// so the properties return null instead of failing.
					if (string.IsNullOrEmpty(bodyStr))
					{
						_body = new TDMReaderGetGroupsRequestBody();
					}
					else
					{
                        _body = JsonConvert.DeserializeObject<TDMReaderGetGroupsRequestBody>(bodyStr, _converters);
                    }
				}
				return _body;
			}
		}

        /// <summary>
        /// Parses the raw bytes with the default converters and writes them back in LabVIEW format,
        /// replacing generic.BodyBytes in place. FromLv does the reverse. Because both go through
        /// the typed body, JSON fields that the body class does not declare are dropped.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var str = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<TDMReaderGetGroupsRequestBody>(str, _converters); // Convert from default to LabVIEW formatted
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance)); // Serialize with LabVIEW formatting so it is delivered correctly
        }

        public static void FromLv(GenericMessage generic)
        {
            var str = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<TDMReaderGetGroupsRequestBody>(str, LabviewJsonConverter.Instance); // Converted from LabVIEW formatted to default
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters)); // Serialize with default so it y'know actually works
        }

        /// <summary>
        /// Builds a pipe-separated line such as FileId=f1 | Limits=&lt;value&gt; | ; the invariant
        /// culture keeps the formatting the same on every machine.
        /// </summary>
        public string GetBodyLogString() {
			var logString = String.Empty;
			logString += string.Format(CultureInfo.InvariantCulture, "FileId={0} | ", this.FileId);
			logString += string.Format(CultureInfo.InvariantCulture, "Limits={0} | ", this.Limits);
            return logString;
		}
    }
}
