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
    /// This class represents the body contents of AssetPerformanceManagementQueryAssetsForFileIngestionRequest
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsForFileIngestionRequestBody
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
        /// <summary>
        /// Gets or sets: Id of the workspace.
        /// </summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }
        #endregion
        #region Public Constructors

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        public AssetPerformanceManagementQueryAssetsForFileIngestionRequestBody()
        {
        }
        #endregion
    }
    /// <summary>
    /// This class represents the message schema of AssetPerformanceManagementQueryAssetsForFileIngestionRequest.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class AssetPerformanceManagementQueryAssetsForFileIngestionRequest : RequestMessage
    {
        #region Public Constants

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetsForFileIngestionRequest";
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets ids.
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            // Every property reads and writes one lazily parsed body shared by this message.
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
                // Null means skip was not given; the message performs no range check.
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
                // Null means no limit was given; negative values are passed on as they are.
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
                // Null leaves the order direction to the receiver.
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
        /// <summary>
        /// Gets or sets workspace.
        /// </summary>
        [JsonIgnore]
        public string Workspace
        {
            get
            {
                // Workspace is the only field beyond those of the plain query request; null is
                // passed through as null.
                return MessageBody.Workspace;
            }

            set
            {
                MessageBody.Workspace = value;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the message body from the raw byte array that represents the message body if it hasn't been retrieved yet.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsForFileIngestionRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and then cached, so later BodyString changes are
                // ignored.
                if (_body == null)
                {
                    var json = BodyString;
                    // An empty body leaves all seven fields null rather than failing.
                    if (string.IsNullOrEmpty(json))
                    {
                        _body = new AssetPerformanceManagementQueryAssetsForFileIngestionRequestBody();
                    }
                    else
                    {
                        // Malformed JSON throws here, on first property access.
                        _body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionRequestBody>(json, _converters);
                    }
                }

                return _body;
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Uses the same routing key as the plain query request.
        /// </summary>
        private const string RoutingParam = "AssetPerformanceManagement";
        /// <summary>
        /// A single converter set is used for both parsing and serializing, so the JSON format
        /// round-trips.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private AssetPerformanceManagementQueryAssetsForFileIngestionRequestBody _body;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor for deserialize the message.
        /// </summary>
        /// <param name="message">The message object to create this message from.</param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The constructor that should be used to construct a message object.
        /// </summary>
        public AssetPerformanceManagementQueryAssetsForFileIngestionRequest(List<string> ids, int? skip, int? take, string orderBy, bool? orderByDescending, QueryAssetsFilter filter, string workspace) : base(Name, "application/json", RoutingParam)
        {
            // Arguments are stored as given, and nulls are serialized as nulls.
            Ids = ids;
            Skip = skip;
            Take = take;
            OrderBy = orderBy;
            OrderByDescending = orderByDescending;
            Filter = filter;
            Workspace = workspace;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the message body as a byte array
        /// </summary>
        /// <returns>Body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, including changes made after construction.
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
            // Rewrites the message bytes in place into the LabVIEW format; malformed JSON throws
            // before anything is replaced.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary> 
        /// Converts the message from a LabVIEW friendly format into the format required to send 
        /// </summary> 
        /// <param name="generic">Message to convert</param> 
        public static void FromLv(GenericMessage generic)
        {
            // Reverses ToLv, turning LabVIEW-format bytes into the standard format for sending.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // Lists and the filter are logged through their ToString, so the log does not show
            // their contents.
            sb += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            sb += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);
            sb += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            sb += string.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy);
            sb += string.Format(CultureInfo.InvariantCulture, "OrderByDescending={0} | ", OrderByDescending);
            sb += string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter);
            // Workspace appears last and shows empty when it is null.
            sb += string.Format(CultureInfo.InvariantCulture, "Workspace={0} | ", Workspace);
            return sb;
        }
        #endregion
    }
}
