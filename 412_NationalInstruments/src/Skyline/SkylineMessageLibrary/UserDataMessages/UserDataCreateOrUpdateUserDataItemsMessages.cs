using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    /// <summary>
    /// Contains the properties of a response message for creating or updating a list of used custom data.
    /// </summary>
    [Message(Name = Name)]
    public class UserDataCreateOrUpdateUserDataItemsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "UserDataCreateOrUpdateUserDataItemsResponse";

        /// <summary>
        /// Provides an internal backing field for the property <see cref="UserDataCreateOrUpdateUserDataItemsResponse.MessageBody"/>
        /// </summary>
        private UserDataCreateOrUpdateUserDataItemsResponseBody _body;

        /// <summary>
        /// Used internally for messaging. DO NOT USE.
        /// </summary>
        /// <param name="message">The <see cref="GenericMessage"/> used internally by the deserializer.</param>
        public UserDataCreateOrUpdateUserDataItemsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataCreateOrUpdateUserDataItemsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source associated with the message.</param>
        /// <param name="succeeded">The Succeeded.</param>
        /// <param name="failed">The Failed.</param>
        /// <param name="errors">The Errors.</param>
        public UserDataCreateOrUpdateUserDataItemsResponse(IRoutingSource routingSource, List<UserDataItem> succeeded, List<CreateOrUpdateUserDataItem> failed, ErrorEntry errors) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id from the request's routing source is what lets the
            // requester match this reply. The base constructor addresses it to
            // routingSource.ReplyTo. A null routingSource throws before either happens.
            CorrelationId = routingSource.CorrelationId;

            // The first setter forces the lazy MessageBody getter. For a message built here the
            // values then go into that cached body, and later serialization reads from it.
            Succeeded = succeeded;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataCreateOrUpdateUserDataItemsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source associated with the message.</param>
        /// <param name="error">The error associated with the response.</param>
        public UserDataCreateOrUpdateUserDataItemsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // This constructor never touches MessageBody, so _body stays null until something
            // reads it. Serialization then builds an empty body, and the JSON carries null
            // succeeded, failed and errors next to the Error.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the Succeeded
        /// </summary>
        [JsonIgnore]
        public List<UserDataItem> Succeeded
        {
            get => MessageBody.Succeeded;
            set => MessageBody.Succeeded = value;
        }

        /// <summary>
        /// Gets or sets the Failed
        /// </summary>
        [JsonIgnore]
        public List<CreateOrUpdateUserDataItem> Failed
        {
            get => MessageBody.Failed;
            set => MessageBody.Failed = value;
        }

        /// <summary>
        /// Gets or sets the Errors
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Errors
        {
            get => MessageBody.Errors;
            set => MessageBody.Errors = value;
        }

        /// <summary>
        /// Gets or sets the message body of this message
        /// </summary>
        [JsonIgnore]
        private UserDataCreateOrUpdateUserDataItemsResponseBody MessageBody
        {
            // The body is parsed from BodyString only on first access and then cached in _body, so
            // later changes to BodyString are not seen by Succeeded, Failed or Errors. An empty or
            // null BodyString gives a fresh body with all three properties null, not a parse
            // error.
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;

                    // Malformed JSON here throws from the property getter, so the first read of
                    // any body property can throw rather than the constructor.
                    _body = string.IsNullOrEmpty(messageBody) ? new UserDataCreateOrUpdateUserDataItemsResponseBody() : JsonConvert.DeserializeObject<UserDataCreateOrUpdateUserDataItemsResponseBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <inheritdoc cref="MessageBase.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, not BodyString. Edits made through the typed properties
            // are what go on the wire, and the same converters are used as for parsing so the
            // layout round-trips.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the internal jagged data into flat arrays for labview.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Reads the wire layout with the default converters, then writes it back with the flat
            // converter. Swapping the two converter sets would produce the wrong layout in each
            // direction. This works on the raw bytes only and leaves any cached _body on a typed
            // instance untouched.
            var body = JsonConvert.DeserializeObject<UserDataCreateOrUpdateUserDataItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            // BodyBytes is replaced in place on the passed message, so the caller's GenericMessage
            // carries the converted form afterwards.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the flat arrays from labview back into the internal jagged data.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // This is the reverse of ToLv. The flat layout is parsed with the flat converter and
            // written back with the default ones, so a ToLv followed by FromLv should give an
            // equivalent body.
            var body = JsonConvert.DeserializeObject<UserDataCreateOrUpdateUserDataItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string containing a listing the message body properties and values (if appropriate).
        /// </summary>
        /// <returns>Message body properties and values as a string</returns>
        public string GetBodyLogString()
        {
            var list = "";
            // Values are formatted with their ToString. For List<T> that prints the type name
            // rather than the items, so this log shows whether a list is present, not its
            // contents. InvariantCulture keeps numbers identical across machines.
            list += string.Format(CultureInfo.InvariantCulture, "Succeeded={0} | ", Succeeded);
            list += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
            list += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
            return list;
        }

        /// <summary>
        /// Backing field the default json serializer settings to convert json into the datatype required by the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
    }

    /// <summary>
    /// Contains the properties of a request message for updating a list of user data items.
    /// </summary>
    [Message(Name = Name)]
    public class UserDataUpdateUserDataItemsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "UserDataUpdateUserDataItemsRequest";

        /// <summary>
        /// The destination node for the message.
        /// </summary>
        private const string RoutingParam = "UserData";

        /// <summary>
        /// Provides an internal backing field for the property <see cref="UserDataUpdateUserDataItemsRequest.MessageBody"/>
        /// </summary>
        private UserDataUpdateUserDataItemsRequestBody _body;

        /// <summary>
        /// Used internally for messaging. DO NOT USE.
        /// </summary>
        /// <param name="message">The <see cref="GenericMessage"/> used internally by the deserializer.</param>
        public UserDataUpdateUserDataItemsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataUpdateUserDataItemsRequest"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public UserDataUpdateUserDataItemsRequest(List<UpdateUserDataItem> items) : base(Name, "application/json", RoutingParam)
        {
            // Assigning Items goes through the lazy MessageBody getter, so the list is stored in
            // the cached body that GetMessageBodyAsBytes later serializes. The list reference is
            // kept, not copied, so changes the caller makes to it before sending are sent too.
            Items = items;
        }

        /// <summary>
        /// Gets or sets the Items
        /// </summary>
        [JsonIgnore]
        public List<UpdateUserDataItem> Items
        {
            get => MessageBody.Items;
            set => MessageBody.Items = value;
        }

        /// <summary>
        /// Gets or sets the message body of this message
        /// </summary>
        [JsonIgnore]
        private UserDataUpdateUserDataItemsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;

                    // As in the other messages, an empty body yields Items null, not an empty
                    // list.
                    _body = string.IsNullOrEmpty(messageBody) ? new UserDataUpdateUserDataItemsRequestBody() : JsonConvert.DeserializeObject<UserDataUpdateUserDataItemsRequestBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <inheritdoc cref="MessageBase.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the internal jagged data into flat arrays for labview.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // The conversion direction is the same as in the response classes: default converters
            // in, flat converter out.
            var body = JsonConvert.DeserializeObject<UserDataUpdateUserDataItemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the flat arrays from labview back into the internal jagged data.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // The flat layout is parsed back, then written with the default converters.
            var body = JsonConvert.DeserializeObject<UserDataUpdateUserDataItemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string containing a listing the message body properties and values (if appropriate).
        /// </summary>
        /// <returns>Message body properties and values as a string</returns>
        public string GetBodyLogString()
        {
            var list = "";
            list += string.Format(CultureInfo.InvariantCulture, "Items={0} | ", Items);
            return list;
        }

        /// <summary>
        /// Backing field the default json serializer settings to convert json into the datatype required by the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
    }

    /// <summary>
    /// UserDataUpdateUserDataItemsRequestBody
    /// </summary>
    public class UserDataUpdateUserDataItemsRequestBody
    {

        /// <summary>
        /// List of user data items to update by ids
        /// </summary>
        [JsonProperty("items")]
        public List<UpdateUserDataItem> Items { get; set; }

    }

    /// <summary>
    /// Contains the properties of a response message for updating a list of user data items by id.
    /// </summary>
    [Message(Name = Name)]
    public class UserDataUpdateUserDataItemsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "UserDataUpdateUserDataItemsResponse";

        /// <summary>
        /// Provides an internal backing field for the property <see cref="UserDataUpdateUserDataItemsResponse.MessageBody"/>
        /// </summary>
        private UserDataUpdateUserDataItemsResponseBody _body;

        /// <summary>
        /// Used internally for messaging. DO NOT USE.
        /// </summary>
        /// <param name="message">The <see cref="GenericMessage"/> used internally by the deserializer.</param>
        public UserDataUpdateUserDataItemsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataUpdateUserDataItemsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source associated with the message.</param>
        /// <param name="succeeded">The Succeeded.</param>
        /// <param name="failed">The Failed.</param>
        /// <param name="errors">The Errors.</param>
        public UserDataUpdateUserDataItemsResponse(IRoutingSource routingSource, List<string> succeeded, List<UpdateUserDataItem> failed, ErrorEntry errors) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply is tied to the request through its correlation id and sent to the
            // request's reply address.
            CorrelationId = routingSource.CorrelationId;

            // The succeeded entries here are ids only, while failed entries are whole
            // UpdateUserDataItem objects, so a caller can resubmit the failures directly.
            Succeeded = succeeded;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataUpdateUserDataItemsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source associated with the message.</param>
        /// <param name="error">The error associated with the response.</param>
        public UserDataUpdateUserDataItemsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error-only reply. The body stays unset and serializes with null lists.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the Succeeded
        /// </summary>
        [JsonIgnore]
        public List<string> Succeeded
        {
            get => MessageBody.Succeeded;
            set => MessageBody.Succeeded = value;
        }

        /// <summary>
        /// Gets or sets the Failed
        /// </summary>
        [JsonIgnore]
        public List<UpdateUserDataItem> Failed
        {
            get => MessageBody.Failed;
            set => MessageBody.Failed = value;
        }

        /// <summary>
        /// Gets or sets the Errors
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Errors
        {
            get => MessageBody.Errors;
            set => MessageBody.Errors = value;
        }

        /// <summary>
        /// Gets or sets the message body of this message
        /// </summary>
        [JsonIgnore]
        private UserDataUpdateUserDataItemsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;

                    // Parsed once and cached. Empty input gives a body whose lists and Errors are
                    // null.
                    _body = string.IsNullOrEmpty(messageBody) ? new UserDataUpdateUserDataItemsResponseBody() : JsonConvert.DeserializeObject<UserDataUpdateUserDataItemsResponseBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <inheritdoc cref="MessageBase.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the internal jagged data into flat arrays for labview.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default converters in, flat converter out. The order must not be swapped.
            var body = JsonConvert.DeserializeObject<UserDataUpdateUserDataItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the flat arrays from labview back into the internal jagged data.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Flat converter in, default converters out.
            var body = JsonConvert.DeserializeObject<UserDataUpdateUserDataItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string containing a listing the message body properties and values (if appropriate).
        /// </summary>
        /// <returns>Message body properties and values as a string</returns>
        public string GetBodyLogString()
        {
            var list = "";
            // Lists print their type name through ToString, not their elements.
            list += string.Format(CultureInfo.InvariantCulture, "Succeeded={0} | ", Succeeded);
            list += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
            list += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
            return list;
        }

        /// <summary>
        /// Backing field the default json serializer settings to convert json into the datatype required by the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
    }

    /// <summary>
    /// UserDataUpdateUserDataItemsResponseBody
    /// </summary>
    public class UserDataUpdateUserDataItemsResponseBody
    {

        /// <summary>
        /// Ids of user data items that were succeeded to update
        /// </summary>
        [JsonProperty("succeeded")]
        public List<string> Succeeded { get; set; }

        /// <summary>
        /// List of user data items that failed to update
        /// </summary>
        [JsonProperty("failed")]
        public List<UpdateUserDataItem> Failed { get; set; }

        /// <summary>
        /// Error entries of user data item update
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }

    }

    /// <summary>
    /// UserDataDeleteUserDataItemsRequestBody
    /// </summary>
    public class UserDataDeleteUserDataItemsRequestBody
    {

        /// <summary>
        /// Ids of the user data items to delete
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

    }

    /// <summary>
    /// Contains the properties of a request message for deleting a list of user data items.
    /// </summary>
    [Message(Name = Name)]
    public class UserDataDeleteUserDataItemsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "UserDataDeleteUserDataItemsRequest";

        /// <summary>
        /// The destination node for the message.
        /// </summary>
        private const string RoutingParam = "UserData";

        /// <summary>
        /// Provides an internal backing field for the property <see cref="UserDataDeleteUserDataItemsRequest.MessageBody"/>
        /// </summary>
        private UserDataDeleteUserDataItemsRequestBody _body;

        /// <summary>
        /// Used internally for messaging. DO NOT USE.
        /// </summary>
        /// <param name="message">The <see cref="GenericMessage"/> used internally by the deserializer.</param>
        public UserDataDeleteUserDataItemsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataDeleteUserDataItemsRequest"/> class.
        /// </summary>
        /// <param name="ids">The Ids.</param>
        public UserDataDeleteUserDataItemsRequest(List<string> ids) : base(Name, "application/json", RoutingParam)
        {
            // The ids list is stored by reference in the cached body. An empty list is sent as an
            // empty JSON array, and a null list as null.
            Ids = ids;
        }

        /// <summary>
        /// Gets or sets the Ids
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get => MessageBody.Ids;
            set => MessageBody.Ids = value;
        }

        /// <summary>
        /// Gets or sets the message body of this message
        /// </summary>
        [JsonIgnore]
        private UserDataDeleteUserDataItemsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;

                    // Parsed lazily and cached. An empty body gives Ids null.
                    _body = string.IsNullOrEmpty(messageBody) ? new UserDataDeleteUserDataItemsRequestBody() : JsonConvert.DeserializeObject<UserDataDeleteUserDataItemsRequestBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <inheritdoc cref="MessageBase.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the internal jagged data into flat arrays for labview.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default converters in, flat converter out.
            var body = JsonConvert.DeserializeObject<UserDataDeleteUserDataItemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the flat arrays from labview back into the internal jagged data.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Flat converter in, default converters out.
            var body = JsonConvert.DeserializeObject<UserDataDeleteUserDataItemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string containing a listing the message body properties and values (if appropriate).
        /// </summary>
        /// <returns>Message body properties and values as a string</returns>
        public string GetBodyLogString()
        {
            var list = "";
            // Ids prints as the list's type name, not its contents.
            list += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            return list;
        }

        /// <summary>
        /// Backing field the default json serializer settings to convert json into the datatype required by the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
    }

    /// <summary>
    /// UserDataDeleteUserDataItemsResponseBody
    /// </summary>
    public class UserDataDeleteUserDataItemsResponseBody
    {

        /// <summary>
        /// Ids of user data items that were succeeded to delete
        /// </summary>
        [JsonProperty("succeeded")]
        public List<string> Succeeded { get; set; }

        /// <summary>
        /// Ids of user data items that failed to delete
        /// </summary>
        [JsonProperty("failed")]
        public List<string> Failed { get; set; }

        /// <summary>
        /// Error entries of user data item delete
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }

    }

    /// <summary>
    /// Contains the properties of a response message for deleting a list of user data items.
    /// </summary>
    [Message(Name = Name)]
    public class UserDataDeleteUserDataItemsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "UserDataDeleteUserDataItemsResponse";

        /// <summary>
        /// Provides an internal backing field for the property <see cref="UserDataDeleteUserDataItemsResponse.MessageBody"/>
        /// </summary>
        private UserDataDeleteUserDataItemsResponseBody _body;

        /// <summary>
        /// Used internally for messaging. DO NOT USE.
        /// </summary>
        /// <param name="message">The <see cref="GenericMessage"/> used internally by the deserializer.</param>
        public UserDataDeleteUserDataItemsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataDeleteUserDataItemsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source associated with the message.</param>
        /// <param name="succeeded">The Succeeded.</param>
        /// <param name="failed">The Failed.</param>
        /// <param name="errors">The Errors.</param>
        public UserDataDeleteUserDataItemsResponse(IRoutingSource routingSource, List<string> succeeded, List<string> failed, ErrorEntry errors) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Correlation id and reply address both come from the request, so a null routingSource
            // throws.
            CorrelationId = routingSource.CorrelationId;

            // For deletes, both succeeded and failed are plain id lists.
            Succeeded = succeeded;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataDeleteUserDataItemsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source associated with the message.</param>
        /// <param name="error">The error associated with the response.</param>
        public UserDataDeleteUserDataItemsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error-only reply. The body lists stay null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the Succeeded
        /// </summary>
        [JsonIgnore]
        public List<string> Succeeded
        {
            get => MessageBody.Succeeded;
            set => MessageBody.Succeeded = value;
        }

        /// <summary>
        /// Gets or sets the Failed
        /// </summary>
        [JsonIgnore]
        public List<string> Failed
        {
            get => MessageBody.Failed;
            set => MessageBody.Failed = value;
        }

        /// <summary>
        /// Gets or sets the Errors
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Errors
        {
            get => MessageBody.Errors;
            set => MessageBody.Errors = value;
        }

        /// <summary>
        /// Gets or sets the message body of this message
        /// </summary>
        [JsonIgnore]
        private UserDataDeleteUserDataItemsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;

                    // Parsed once and cached. Empty input gives null lists and null Errors.
                    _body = string.IsNullOrEmpty(messageBody) ? new UserDataDeleteUserDataItemsResponseBody() : JsonConvert.DeserializeObject<UserDataDeleteUserDataItemsResponseBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <inheritdoc cref="MessageBase.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the internal jagged data into flat arrays for labview.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default converters in, flat converter out.
            var body = JsonConvert.DeserializeObject<UserDataDeleteUserDataItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the flat arrays from labview back into the internal jagged data.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Flat converter in, default converters out.
            var body = JsonConvert.DeserializeObject<UserDataDeleteUserDataItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string containing a listing the message body properties and values (if appropriate).
        /// </summary>
        /// <returns>Message body properties and values as a string</returns>
        public string GetBodyLogString()
        {
            var list = "";
            // Lists print their type name, not their items.
            list += string.Format(CultureInfo.InvariantCulture, "Succeeded={0} | ", Succeeded);
            list += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
            list += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
            return list;
        }

        /// <summary>
        /// Backing field the default json serializer settings to convert json into the datatype required by the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
    }

    /// <summary>
    /// UserDataQueryUserDataItemsRequestBody
    /// </summary>
    public class UserDataQueryUserDataItemsRequestBody
    {

        /// <summary>
        /// Query object for filtering user data items
        /// </summary>
        [JsonProperty("query")]
        public UserDataItemQuery Query { get; set; }

        /// <summary>
        /// Number of items to skip in query result (if not given, defaults to 0)
        /// </summary>
        [JsonProperty("skip")]
        public int Skip { get; set; }

        /// <summary>
        /// Number of items to take from query result (if not given default to all result)
        /// </summary>
        [JsonProperty("take")]
        public int? Take { get; set; }

    }

    /// <summary>
    /// Contains the properties of a request message for querying the user data items.
    /// </summary>
    [Message(Name = Name)]
    public class UserDataQueryUserDataItemsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "UserDataQueryUserDataItemsRequest";

        /// <summary>
        /// The destination node for the message.
        /// </summary>
        private const string RoutingParam = "UserData";

        /// <summary>
        /// Provides an internal backing field for the property <see cref="UserDataQueryUserDataItemsRequest.MessageBody"/>
        /// </summary>
        private UserDataQueryUserDataItemsRequestBody _body;

        /// <summary>
        /// Used internally for messaging. DO NOT USE.
        /// </summary>
        /// <param name="message">The <see cref="GenericMessage"/> used internally by the deserializer.</param>
        public UserDataQueryUserDataItemsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataQueryUserDataItemsRequest"/> class.
        /// </summary>
        /// <param name="query">The query object.</param>
        /// <param name="skip">The skip.</param>
        /// <param name="take">The take.</param>
        public UserDataQueryUserDataItemsRequest(UserDataItemQuery query, int skip, int? take) : base(Name, "application/json", RoutingParam)
        {
            // All three setters share the lazily created body, so the query, skip and take end up
            // in the same serialized object.
            Query = query;
            // Skip is a non-nullable int, so a body parsed without "skip" reads as 0. A caller
            // passing 0 and one omitting it look the same.
            Skip = skip;
            // Take is nullable, and null is kept distinct from 0. Passing null leaves the count
            // unlimited as far as this body is concerned, while 0 is sent as a real value.
            Take = take;
        }

        /// <summary>
        /// Gets or sets the Query
        /// </summary>
        [JsonIgnore]
        public UserDataItemQuery Query
        {
            get => MessageBody.Query;
            set => MessageBody.Query = value;
        }

        /// <summary>
        /// Gets or sets the Skip
        /// </summary>
        [JsonIgnore]
        public int Skip
        {
            get => MessageBody.Skip;
            set => MessageBody.Skip = value;
        }

        /// <summary>
        /// Gets or sets the Take
        /// </summary>
        [JsonIgnore]
        public int? Take
        {
            get => MessageBody.Take;
            set => MessageBody.Take = value;
        }

        /// <summary>
        /// Gets or sets the message body of this message
        /// </summary>
        [JsonIgnore]
        private UserDataQueryUserDataItemsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;

                    // Parsed once and cached. An empty body gives a null Query, Skip 0 and Take
                    // null.
                    _body = string.IsNullOrEmpty(messageBody) ? new UserDataQueryUserDataItemsRequestBody() : JsonConvert.DeserializeObject<UserDataQueryUserDataItemsRequestBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <inheritdoc cref="MessageBase.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the internal jagged data into flat arrays for labview.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default converters in, flat converter out.
            var body = JsonConvert.DeserializeObject<UserDataQueryUserDataItemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the flat arrays from labview back into the internal jagged data.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Flat converter in, default converters out.
            var body = JsonConvert.DeserializeObject<UserDataQueryUserDataItemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string containing a listing the message body properties and values (if appropriate).
        /// </summary>
        /// <returns>Message body properties and values as a string</returns>
        public string GetBodyLogString()
        {
            var list = "";
            // Query prints through its own ToString.
            list += string.Format(CultureInfo.InvariantCulture, "Query={0} | ", Query);
            // Skip and Take print as numbers. A null Take prints as an empty string, giving "Take=
            // | ".
            list += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);
            list += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            return list;
        }

        /// <summary>
        /// Backing field the default json serializer settings to convert json into the datatype required by the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
    }

    /// <summary>
    /// UserDataQueryUserDataItemsResponseBody
    /// </summary>
    public class UserDataQueryUserDataItemsResponseBody
    {

        /// <summary>
        /// List of user datas returned from search results
        /// </summary>
        [JsonProperty("results")]
        public List<UserDataItem> Results { get; set; }

        /// <summary>
        /// Total number of user datas matched with given query
        /// </summary>
        [JsonProperty("totalCount")]
        public long TotalCount { get; set; }

    }

    /// <summary>
    /// Contains the properties of a response message for querying the user data items.
    /// </summary>
    [Message(Name = Name)]
    public class UserDataQueryUserDataItemsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "UserDataQueryUserDataItemsResponse";

        /// <summary>
        /// Provides an internal backing field for the property <see cref="UserDataQueryUserDataItemsResponse.MessageBody"/>
        /// </summary>
        private UserDataQueryUserDataItemsResponseBody _body;

        /// <summary>
        /// Used internally for messaging. DO NOT USE.
        /// </summary>
        /// <param name="message">The <see cref="GenericMessage"/> used internally by the deserializer.</param>
        public UserDataQueryUserDataItemsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataQueryUserDataItemsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source associated with the message.</param>
        /// <param name="results">The results.</param>
        /// <param name="totalCount">The totalCount.</param>
        public UserDataQueryUserDataItemsResponse(IRoutingSource routingSource, List<UserDataItem> results, long totalCount) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply reuses the request's correlation id and is sent to its reply address.
            CorrelationId = routingSource.CorrelationId;

            Results = results;
            // TotalCount is the number of matches for the whole query. It is independent of
            // Results.Count, which reflects skip and take. For example, 250 matches with skip 200
            // and take 100 give 50 results and a TotalCount of 250.
            TotalCount = totalCount;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDataQueryUserDataItemsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">The routing source associated with the message.</param>
        /// <param name="error">The error associated with the response.</param>
        public UserDataQueryUserDataItemsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error-only reply. Results stays null and TotalCount 0 in the serialized body.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the Results
        /// </summary>
        [JsonIgnore]
        public List<UserDataItem> Results
        {
            get => MessageBody.Results;
            set => MessageBody.Results = value;
        }

        /// <summary>
        /// Gets or sets the TotalCount
        /// </summary>
        [JsonIgnore]
        public long TotalCount
        {
            get => MessageBody.TotalCount;
            set => MessageBody.TotalCount = value;
        }

        /// <summary>
        /// Gets or sets the message body of this message
        /// </summary>
        [JsonIgnore]
        private UserDataQueryUserDataItemsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;

                    // Parsed once and cached. An empty body gives Results null and TotalCount 0.
                    _body = string.IsNullOrEmpty(messageBody) ? new UserDataQueryUserDataItemsResponseBody() : JsonConvert.DeserializeObject<UserDataQueryUserDataItemsResponseBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <inheritdoc cref="MessageBase.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the internal jagged data into flat arrays for labview.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default converters in, flat converter out.
            var body = JsonConvert.DeserializeObject<UserDataQueryUserDataItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the flat arrays from labview back into the internal jagged data.
        /// </summary>
        /// <param name="generic">The generic message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Flat converter in, default converters out.
            var body = JsonConvert.DeserializeObject<UserDataQueryUserDataItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string containing a listing the message body properties and values (if appropriate).
        /// </summary>
        /// <returns>Message body properties and values as a string</returns>
        public string GetBodyLogString()
        {
            var list = "";
            // Results prints as the list's type name. TotalCount prints as an invariant-culture
            // number.
            list += string.Format(CultureInfo.InvariantCulture, "Results={0} | ", Results);
            list += string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
            return list;
        }

        /// <summary>
        /// Backing field the default json serializer settings to convert json into the datatype required by the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
    }
}
