using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// JSON body of the V2 asset query. Every member is nullable or a reference type, so any field
    /// left unset serializes as null.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsV2RequestBody
    {
        /// <summary>
        /// A list that contains the the GUID of the assets, GUIDs should not contain the '{}' parentheses.
        /// Example: Ids.Add("654159fe-2ce8-db85-ec05-324107223bdaâ€‹");
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
        /// <summary>
        /// The number of records the service should skip from the start of the results it retrieves.
        /// </summary>
        [JsonProperty("skip")]
        public int? Skip { get; set; }
        /// <summary>
        /// The of number of records the service should return in the response.
        /// </summary>
        [JsonProperty("take")]
        public int? Take { get; set; }
        /// <summary>
        /// Property name of the object to sort records by.
        /// </summary>
        [JsonProperty("orderBy")]
        public string OrderBy { get; set; }
        /// <summary>
        /// TRUE to sort the records in descending order.
        /// </summary>
        [JsonProperty("orderByDescending")]
        public bool? OrderByDescending { get; set; }
        /// <summary>
        /// An oDataFilter string that refines the rows that are returned by the service. This argument uses the oDataFilter, which enables you to define complex queries against the SystemLink database.
        /// </summary>
        [JsonProperty("filter")]
        public string Filter { get; set; }


    }
    /// <summary>
    /// Request listing assets with paging, sorting and filtering. It is sent to the
    /// AssetPerformanceManagement routing parameter rather than to a reply address.
    /// </summary>
    [Message(Name = AssetPerformanceManagementQueryAssetsV2Request.Name)]
    public class AssetPerformanceManagementQueryAssetsV2Request : RequestMessage
    {
        /// <summary>
        /// The name of the message type
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetsV2Request";
        /// <summary>
        /// Routing key shared by the requests in this namespace. A service must listen on this
        /// value to receive the request.
        /// </summary>
        private const string RoutingParam = "AssetPerformanceManagement";

        private AssetPerformanceManagementQueryAssetsV2RequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsV2Request message for sending
        /// </summary>
        /// <param name="message">An existing, generic message who's properties are copied.</param>
        public AssetPerformanceManagementQueryAssetsV2Request(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsV2Request message for sending
        /// </summary>
        /// <param name="ids">A list that contains the the GUID of the assets, GUIDs should not contain the '{}' parentheses.
        /// Example: Ids.Add("654159fe-2ce8-db85-ec05-324107223bdaâ€‹");</param>
        /// <param name="skip">The number of records the service should skip from the start of the results it retrieves.</param>
        /// <param name="take">The of number of records the service should return in the response.</param>
        /// <param name="orderBy">Property name of the object to sort records by.</param>
        /// <param name="orderByDescending">TRUE to sort the records in descending order.</param>
        /// <param name="filter">An oDataFilter string that refines the rows that are returned by the service. This argument uses the oDataFilter, which enables you to define complex queries against the SystemLink database.</param>
        public AssetPerformanceManagementQueryAssetsV2Request(List<string> ids, int? skip, int? take, string orderBy, bool? orderByDescending, string filter) : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody, so the first one creates the empty typed
            // body. Any argument may be null.
            Ids = ids;
            Skip = skip;
            Take = take;
            OrderBy = orderBy;
            OrderByDescending = orderByDescending;
            Filter = filter;
        }

        /// <summary>
        /// A list that contains the the GUID of the assets, GUIDs should not contain the '{}' parentheses.
        /// Example: Ids.Add("654159fe-2ce8-db85-ec05-324107223bdaâ€‹");
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        /// <summary>
        /// The number of records the service should skip from the start of the results it retrieves.
        /// </summary>
        [JsonIgnore]
        public int? Skip
        {
            get { return MessageBody.Skip; }
            set { MessageBody.Skip = value; }
        }

        /// <summary>
        /// The of number of records the service should return in the response.
        /// </summary>
        [JsonIgnore]
        public int? Take
        {
            get { return MessageBody.Take; }
            set { MessageBody.Take = value; }
        }

        /// <summary>
        /// Property name of the object to sort records by.
        /// </summary>
        [JsonIgnore]
        public string OrderBy
        {
            get { return MessageBody.OrderBy; }
            set { MessageBody.OrderBy = value; }
        }

        /// <summary>
        /// TRUE to sort the records in descending order.
        /// </summary>
        [JsonIgnore]
        public bool? OrderByDescending
        {
            get { return MessageBody.OrderByDescending; }
            set { MessageBody.OrderByDescending = value; }
        }

        /// <summary>
        /// An oDataFilter string that refines the rows that are returned by the service. This argument uses the oDataFilter, which enables you to define complex queries against the SystemLink database.
        /// </summary>
        [JsonIgnore]
        public string Filter
        {
            get { return MessageBody.Filter; }
            set { MessageBody.Filter = value; }
        }



        /// <summary>
        /// Built on first access from BodyString. An empty or null body yields a new instance with
        /// every field null.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsV2RequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var json = this.BodyString;
                    // Malformed JSON throws from here. Because of the lazy read, the throw happens
                    // at the first property access rather than at construction.
                    _body = string.IsNullOrEmpty(json) ? new AssetPerformanceManagementQueryAssetsV2RequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsV2RequestBody>(json, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached typed body, so edits made after construction are included.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts an existing message to a labview-friendly representation for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the bytes in place. Running it twice would feed LabVIEW-form JSON to the
            // standard converters.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsV2RequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
#pragma warning disable CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Converts a labview-friendly representation to the format expected by the library for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsV2RequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
#pragma warning restore CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string bodyString = string.Empty;

            // Ids is a List, so the log shows its type name rather than the individual ids. A null
            // nullable value formats as an empty string.
            bodyString += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);

            bodyString += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);

            bodyString += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);

            bodyString += string.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy);

            bodyString += string.Format(CultureInfo.InvariantCulture, "OrderByDescending={0} | ", OrderByDescending);

            bodyString += string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter);

            return bodyString;
        }
    }

    /// <summary>
    /// JSON body of the V2 query reply. TotalCount is a plain int, so a missing value reads as 0
    /// rather than null.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsV2ResponseBody
    {
        [JsonProperty("assets")]
        public List<AssetPerformanceManagementMessageObjects.AssetModel> Assets { get; set; }
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

 
    }
    /// <summary>
    /// Reply to the V2 asset query, sent to the request's ReplyTo address with the same correlation
    /// id.
    /// </summary>
    [Message(Name = AssetPerformanceManagementQueryAssetsV2Response.Name)]
    public class AssetPerformanceManagementQueryAssetsV2Response : ResponseMessage
    {
        /// <summary>
        /// The name of the message type
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetsV2Response";

        private AssetPerformanceManagementQueryAssetsV2ResponseBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;


        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsV2Response message for sending
        /// </summary>
        /// <param name="message">An existing, generic message who's properties are copied.</param>
        public AssetPerformanceManagementQueryAssetsV2Response(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsV2Response message for sending
        /// </summary>
        /// <param name="routingSource">An object that contains routing information, eg the IRoutingSource that was provided with a request message.</param>
        /// <param name="assets">Contains an asset models array</param>
        /// <param name="totalCount">Total number of the assets in the database</param>
        public AssetPerformanceManagementQueryAssetsV2Response(IRoutingSource routingSource, List<AssetPerformanceManagementMessageObjects.AssetModel> assets, int totalCount) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester pair this reply with its request.
            CorrelationId = routingSource.CorrelationId;

            Assets = assets;
            TotalCount = totalCount;
        }

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsV2Response message for sending
        /// </summary>
        /// <param name="routingSource">An object that contains routing information, eg the IRoutingSource that was provided with a request message.</param>
        /// <param name="error">An error message to be returned to the sender.</param>
        public AssetPerformanceManagementQueryAssetsV2Response(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // Only Error is set here. Assets stays null and TotalCount stays 0 in the body.
            Error = error;
        }

        /// <summary>
        /// Contains an asset models array
        /// </summary>
        [JsonIgnore]
        public List<AssetPerformanceManagementMessageObjects.AssetModel> Assets
        {
            get { return MessageBody.Assets; }
            set { MessageBody.Assets = value; }
        }

        /// <summary>
        /// Total number of the assets in the database
        /// </summary>
        [JsonIgnore]
        public int TotalCount
        {
            get { return MessageBody.TotalCount; }
            set { MessageBody.TotalCount = value; }
        }

        /// <summary>
        /// Parsed once from BodyString. An empty body yields Assets null and TotalCount 0.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsV2ResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var json = this.BodyString;
                    _body = string.IsNullOrEmpty(json) ? new AssetPerformanceManagementQueryAssetsV2ResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsV2ResponseBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts an existing message to a labview-friendly representation for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the bytes in place to the LabVIEW form. The input must be in the standard
            // form.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsV2ResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
#pragma warning disable CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Converts a labview-friendly representation to the format expected by the library for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsV2ResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
#pragma warning restore CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string bodyString = string.Empty;

            // Assets is a List, so only its type name is logged, not its contents.
            bodyString += string.Format(CultureInfo.InvariantCulture, "Assets={0} | ", Assets);

            bodyString += string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);

            return bodyString;
        }

    }
    /// <summary>
    /// Same fields as the V2 query body, plus Workspace. Workspace is serialized as null when it is
    /// not set.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsForFileIngestionV2RequestBody
    {
        /// <summary>
        /// A list that contains the the GUID of the assets, GUIDs should not contain the '{}' parentheses.
        /// Example: Ids.Add("654159fe-2ce8-db85-ec05-324107223bdaâ€‹");
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
        /// <summary>
        /// The number of records the service should skip from the start of the results it retrieves.
        /// </summary>
        [JsonProperty("skip")]
        public int? Skip { get; set; }
        /// <summary>
        /// The of number of records the service should return in the response.
        /// </summary>
        [JsonProperty("take")]
        public int? Take { get; set; }
        /// <summary>
        /// Property name of the object to sort records by.
        /// </summary>
        [JsonProperty("orderBy")]
        public string OrderBy { get; set; }
        /// <summary>
        /// TRUE to sort the records in descending order.
        /// </summary>
        [JsonProperty("orderByDescending")]
        public bool? OrderByDescending { get; set; }
        /// <summary>
        /// An oDataFilter string that refines the rows that are returned by the service. This argument uses the oDataFilter, which enables you to define complex queries against the SystemLink database.
        /// </summary>
        [JsonProperty("filter")]
        public string Filter { get; set; }

        /// <summary>
        /// A workspace to filter the results on for this request; in this case, any results that are bound to the workspace GUID provided here.
        /// </summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }

    }
    /// <summary>
    /// Request to export the matching assets to a file. Its routing key is the same one used by the
    /// V2 query request.
    /// </summary>
    [Message(Name = AssetPerformanceManagementQueryAssetsForFileIngestionV2Request.Name)]
    public class AssetPerformanceManagementQueryAssetsForFileIngestionV2Request : RequestMessage
    {
        /// <summary>
        /// The name of the message type
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetsForFileIngestionV2Request";
        private const string RoutingParam = "AssetPerformanceManagement";

        private AssetPerformanceManagementQueryAssetsForFileIngestionV2RequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsForFileIngestionV2Request message for sending
        /// </summary>
        /// <param name="message">An existing, generic message who's properties are copied.</param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionV2Request(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsForFileIngestionV2Request message for sending
        /// </summary>
        /// <param name="ids">A list that contains the the GUID of the assets, GUIDs should not contain the '{}' parentheses.
        /// Example: Ids.Add("654159fe-2ce8-db85-ec05-324107223bdaâ€‹");</param>
        /// <param name="skip">The number of records the service should skip from the start of the results it retrieves.</param>
        /// <param name="take">The of number of records the service should return in the response.</param>
        /// <param name="orderBy">Property name of the object to sort records by.</param>
        /// <param name="orderByDescending">TRUE to sort the records in descending order.</param>
        /// <param name="filter">An oDataFilter string that refines the rows that are returned by the service. This argument uses the oDataFilter, which enables you to define complex queries against the SystemLink database.</param>
        /// <param name="workspace">A workspace to filter the results on for this request; in this case, any results that are bound to the workspace GUID provided here.</param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionV2Request(List<string> ids, int? skip, int? take, string orderBy, bool? orderByDescending, string filter, string workspace) : base(Name, "application/json", RoutingParam)
        {
            Ids = ids;
            Skip = skip;
            Take = take;
            OrderBy = orderBy;
            OrderByDescending = orderByDescending;
            Filter = filter;
            // Workspace is assigned last, but the order carries no weight, since each setter
            // writes a separate field.
            Workspace = workspace;
        }

        /// <summary>
        /// A list that contains the the GUID of the assets, GUIDs should not contain the '{}' parentheses.
        /// Example: Ids.Add("654159fe-2ce8-db85-ec05-324107223bdaâ€‹");
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        /// <summary>
        /// The number of records the service should skip from the start of the results it retrieves.
        /// </summary>
        [JsonIgnore]
        public int? Skip
        {
            get { return MessageBody.Skip; }
            set { MessageBody.Skip = value; }
        }

        /// <summary>
        /// The of number of records the service should return in the response.
        /// </summary>
        [JsonIgnore]
        public int? Take
        {
            get { return MessageBody.Take; }
            set { MessageBody.Take = value; }
        }

        /// <summary>
        /// Property name of the object to sort records by.
        /// </summary>
        [JsonIgnore]
        public string OrderBy
        {
            get { return MessageBody.OrderBy; }
            set { MessageBody.OrderBy = value; }
        }

        /// <summary>
        /// TRUE to sort the records in descending order.
        /// </summary>
        [JsonIgnore]
        public bool? OrderByDescending
        {
            get { return MessageBody.OrderByDescending; }
            set { MessageBody.OrderByDescending = value; }
        }

        /// <summary>
        /// An oDataFilter string that refines the rows that are returned by the service. This argument uses the oDataFilter, which enables you to define complex queries against the SystemLink database.
        /// </summary>
        [JsonIgnore]
        public string Filter
        {
            get { return MessageBody.Filter; }
            set { MessageBody.Filter = value; }
        }

        /// <summary>
        /// A workspace to filter the results on for this request; in this case, any results that are bound to the workspace GUID provided here.
        /// </summary>
        [JsonIgnore]
        public string Workspace
        {
            get { return MessageBody.Workspace; }
            set { MessageBody.Workspace = value; }
        }


        /// <summary>
        /// Built on first access. An empty body gives every field null, including Workspace.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsForFileIngestionV2RequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var json = this.BodyString;
                    _body = string.IsNullOrEmpty(json) ? new AssetPerformanceManagementQueryAssetsForFileIngestionV2RequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionV2RequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts an existing message to a labview-friendly representation for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place. Applying it twice corrupts the form the
            // converters expect.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionV2RequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
#pragma warning disable CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Converts a labview-friendly representation to the format expected by the library for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionV2RequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
#pragma warning restore CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string bodyString = string.Empty;

            // A null nullable value formats as empty. Ids logs its list type name rather than its
            // elements.
            bodyString += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);

            bodyString += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);

            bodyString += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);

            bodyString += string.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy);

            bodyString += string.Format(CultureInfo.InvariantCulture, "OrderByDescending={0} | ", OrderByDescending);

            bodyString += string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter);

            bodyString += string.Format(CultureInfo.InvariantCulture, "Workspace={0} | ", Workspace);

            return bodyString;
        }
    }

    /// <summary>
    /// JSON body of the export reply. It holds only the id of the created file.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsForFileIngestionV2ResponseBody
    {
        [JsonProperty("fileId")]
        public string FileId { get; set; }

 
    }
    /// <summary>
    /// Reply to the V2 export request, addressed to the request's ReplyTo with its correlation id.
    /// </summary>
    [Message(Name = AssetPerformanceManagementQueryAssetsForFileIngestionV2Response.Name)]
    public class AssetPerformanceManagementQueryAssetsForFileIngestionV2Response : ResponseMessage
    {
        /// <summary>
        /// The name of the message type
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetsForFileIngestionV2Response";

        private AssetPerformanceManagementQueryAssetsForFileIngestionV2ResponseBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;


        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsForFileIngestionV2Response message for sending
        /// </summary>
        /// <param name="message">An existing, generic message who's properties are copied.</param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionV2Response(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsForFileIngestionV2Response message for sending
        /// </summary>
        /// <param name="routingSource">An object that contains routing information, eg the IRoutingSource that was provided with a request message.</param>
        /// <param name="fileId"></param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionV2Response(IRoutingSource routingSource, string fileId) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            FileId = fileId;
        }

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsForFileIngestionV2Response message for sending
        /// </summary>
        /// <param name="routingSource">An object that contains routing information, eg the IRoutingSource that was provided with a request message.</param>
        /// <param name="error">An error message to be returned to the sender.</param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionV2Response(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // Error reply. FileId stays null in the body.
            Error = error;
        }

        [JsonIgnore]
        public string FileId
        {
            get { return MessageBody.FileId; }
            set { MessageBody.FileId = value; }
        }

        /// <summary>
        /// Parsed once from BodyString. An empty body yields FileId null.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsForFileIngestionV2ResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var json = this.BodyString;
                    _body = string.IsNullOrEmpty(json) ? new AssetPerformanceManagementQueryAssetsForFileIngestionV2ResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionV2ResponseBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts an existing message to a labview-friendly representation for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the bytes in place to the LabVIEW form.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionV2ResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
#pragma warning disable CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Converts a labview-friendly representation to the format expected by the library for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionV2ResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
#pragma warning restore CS0618 // Type or member is obsolete
            // Writes the standard form back, so later reads through MessageBody parse it as usual.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string bodyString = string.Empty;

            bodyString += string.Format(CultureInfo.InvariantCulture, "FileId={0} | ", FileId);

            return bodyString;
        }

    }
    /// <summary>
    /// Body of an availability query. Each entry in Intervals is one date range to evaluate for all
    /// of the listed AssetIds.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsAvailabilityRequestBody
    {
        /// <summary>
        /// The GUID of the assets
        /// </summary>
        [JsonProperty("assetIds")]
        public List<string> AssetIds { get; set; }
        /// <summary>
        /// Date intervals over which to compute expected and actual availability.
        /// </summary>
        [JsonProperty("intervals")]
        public List<AssetPerformanceManagementMessageObjects.DateIntervalModel> Intervals { get; set; }

 
    }
}
