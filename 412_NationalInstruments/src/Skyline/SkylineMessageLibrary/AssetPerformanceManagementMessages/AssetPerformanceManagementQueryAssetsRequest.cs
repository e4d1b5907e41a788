using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// This class represents the body contents of AssetPerformanceManagementQueryAssetsRequest
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsRequestBody
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets: Optional parameter to query specified asset(s) based on the Ids provided. If Ids are not specified all assets will be queried.
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
        /// <summary>
        /// Gets or sets: Optional parameter to skip first the specified number of assets when querying assets.
        /// </summary>
        [JsonProperty("skip")]
        public int? Skip { get; set; }
        /// <summary>
        /// Gets or sets: Optional parameter to get maximum number of the specified assets when querying assets.
        /// </summary>
        [JsonProperty("take")]
        public int? Take { get; set; }
        /// <summary>
        /// Gets or sets: Asset property to order the query result by.
        /// </summary>
        [JsonProperty("orderBy")]
        public string OrderBy { get; set; }
        /// <summary>
        /// Gets or sets: OrderByDescending = True indicates order the asset query results in descending order of the asset property given in OrderBy. OrderByDescending = False indicates order the asset query results in ascending order of the asset property given in OrderBy. Default is True. Optional parameter to order queried assets by the specified property. If not specified, the query will be ordered by the default asset property based on AssetType. (Sensors: Channel, TestSystems: SystemState).
        /// </summary>
        [JsonProperty("orderByDescending")]
        public bool? OrderByDescending { get; set; }
        /// <summary>
        /// Gets or sets: Optional parameter to filter queried assets by the filter schema provided.
        /// </summary>
        [JsonProperty("filter")]
        public QueryAssetsFilter Filter { get; set; }
        #endregion
        #region Public Constructors

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        public AssetPerformanceManagementQueryAssetsRequestBody()
        {
        }
        #endregion
    }
    /// <summary>
    /// This class represents the message schema of AssetPerformanceManagementQueryAssetsRequest.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class AssetPerformanceManagementQueryAssetsRequest : RequestMessage
    {
        #region Public Constants

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetsRequest";
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets ids.
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            // All six properties share one lazily parsed body, so reading any one of them parses
            // the entire JSON.
            get
            {
                return MessageBody.Ids;
            }

            set
            {
                MessageBody.Ids = value;
            }
        }
        /// <summary>
        /// Gets or sets skip.
        /// </summary>
        [JsonIgnore]
        public int? Skip
        {
            get
            {
                // Null means the value was not given and is left to the service; the message
                // applies no default of its own.
                return MessageBody.Skip;
            }

            set
            {
                MessageBody.Skip = value;
            }
        }
        /// <summary>
        /// Gets or sets take.
        /// </summary>
        [JsonIgnore]
        public int? Take
        {
            get
            {
                // Paging is passed through unchecked; negative or zero values reach the receiver
                // as given.
                return MessageBody.Take;
            }

            set
            {
                MessageBody.Take = value;
            }
        }
        /// <summary>
        /// Gets or sets orderBy.
        /// </summary>
        [JsonIgnore]
        public string OrderBy
        {
            get
            {
                return MessageBody.OrderBy;
            }

            set
            {
                MessageBody.OrderBy = value;
            }
        }
        /// <summary>
        /// Gets or sets orderByDescending.
        /// </summary>
        [JsonIgnore]
        public bool? OrderByDescending
        {
            get
            {
                // Null leaves the ordering to the receiver.
                return MessageBody.OrderByDescending;
            }

            set
            {
                MessageBody.OrderByDescending = value;
            }
        }
        /// <summary>
        /// Gets or sets filter.
        /// </summary>
        [JsonIgnore]
        public QueryAssetsFilter Filter
        {
            get
            {
                return MessageBody.Filter;
            }

            set
            {
                MessageBody.Filter = value;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the message body from the raw byte array that represents the message body if it hasn't been retrieved yet.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsRequestBody MessageBody
        {
            get
            {
                // The body is parsed at most once; later changes to BodyString are not picked up.
                if (_body == null)
                {
                    var json = BodyString;
                    // An empty body gives a request with every field null, which per the property
                    // notes queries all assets without paging.
                    if (string.IsNullOrEmpty(json))
                    {
                        _body = new AssetPerformanceManagementQueryAssetsRequestBody();
                    }
                    else
                    {
                        // Malformed JSON surfaces here, as an exception on first property access.
                        _body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsRequestBody>(json, _converters);
                    }
                }

                return _body;
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Requests are routed by this fixed key, unlike the broadcasts, which use an empty one.
        /// </summary>
        private const string RoutingParam = "AssetPerformanceManagement";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private AssetPerformanceManagementQueryAssetsRequestBody _body;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor for deserialize the message.
        /// </summary>
        /// <param name="message">The message object to create this message from.</param>
        public AssetPerformanceManagementQueryAssetsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The constructor that should be used to construct a message object.
        /// </summary>
        public AssetPerformanceManagementQueryAssetsRequest(List<string> ids, int? skip, int? take, string orderBy, bool? orderByDescending, QueryAssetsFilter filter) : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through the body, so null arguments are stored as null and
            // serialized as such.
            Ids = ids;
            Skip = skip;
            Take = take;
            OrderBy = orderBy;
            OrderByDescending = orderByDescending;
            Filter = filter;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the message body as a byte array
        /// </summary>
        /// <returns>Body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so changes made after construction are sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        #endregion
        #region Public Static Methods

        /// <summary> 
        /// Converts the message into an LabVIEW friendly format 
        /// </summary> 
        /// <param name="generic">Message to convert</param> 
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place, from the standard format to the LabVIEW format.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary> 
        /// Converts the message from a LabVIEW friendly format into the format required to send 
        /// </summary> 
        /// <param name="generic">Message to convert</param> 
        public static void FromLv(GenericMessage generic)
        {
            // Parses with the LabVIEW converter and writes back in the standard format; throws if
            // the body is not valid JSON.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }
        #endregion
        #region MessageBase Members

        /// <summary>
        /// Generate a string representation of the message body. Should be used for debugging or logging purposes.
        /// </summary>
        /// <returns>String representation of the body contents of the message</returns>
        public string GetBodyLogString()
        {
            var sb = string.Empty;
            // Ids and Filter are formatted with their ToString, so the log shows a type name
            // rather than their contents.
            sb += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            sb += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);
            sb += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            sb += string.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy);
            sb += string.Format(CultureInfo.InvariantCulture, "OrderByDescending={0} | ", OrderByDescending);
            sb += string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter);
            return sb;
        }
        #endregion
    }
}
