/*
 * Wraps a request that carries a list of user data items to create or update, sent as a JSON body
 * with the routing parameter "UserData". Items reads and writes one body object built lazily:
 * parsed from BodyString when it has text, or created empty otherwise. GetMessageBodyAsBytes
 * serializes that same object with the default converters, so items set before the call appear in
 * the outgoing bytes. The static ToLv and FromLv rewrite a GenericMessage body between the default
 * converter format and the LabVIEW converter format.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    using Newtonsoft.Json;

    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;

    [Message(Name = "UserDataCreateOrUpdateUserDataItemsRequest")]
    public class UserDataCreateOrUpdateUserDataItemsRequest : RequestMessage
    {
        public const string Name = "UserDataCreateOrUpdateUserDataItemsRequest";

        private const string RoutingParam = "UserData";
        /// <summary>
        /// Cached body; it stays null until MessageBody is first read, and after that every
        /// property works on this single instance.
        /// </summary>
        private UserDataCreateOrUpdateUserDataItemsRequestBody _body;

        public UserDataCreateOrUpdateUserDataItemsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Passes Name, the JSON content type and RoutingParam to the base; the Items assignment
        /// goes through MessageBody, which creates or parses the body on first access.
        /// </summary>
        public UserDataCreateOrUpdateUserDataItemsRequest(
            List<CreateOrUpdateUserDataItem> items
            ) : base(
            Name,
            "application/json",
            RoutingParam)
        {
            this.Items = items;
        }

        [JsonIgnore]
        public List<CreateOrUpdateUserDataItem> Items
        {
            get
            {
                return this.MessageBody.Items;
            }

            set
            {
                this.MessageBody.Items = value;
            }
        }

        [JsonIgnore]
        private UserDataCreateOrUpdateUserDataItemsRequestBody MessageBody
        {
            get
            {
                // Parsing happens once, so later reads return the cached object and edits made
                // through Items are not overwritten by a fresh parse of BodyString.
                if (this._body == null)
                {
                    var contents = this.BodyString;
                    // A null or empty BodyString gives a new body whose Items is null; otherwise
                    // the JSON is parsed with the same converters used for writing.
                    this._body = string.IsNullOrEmpty(contents) ? new UserDataCreateOrUpdateUserDataItemsRequestBody() : JsonConvert.DeserializeObject<UserDataCreateOrUpdateUserDataItemsRequestBody>(contents, _converters);
                }

                return this._body;
            }
        }

        /// <summary>
        /// One converter set is shared by parsing, serializing and ToLv/FromLv, so both directions
        /// read and write the same format.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Serializes the cached body, so the bytes reflect Items as last set; if nothing has read
        /// the body yet, MessageBody builds it first.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Reads the body bytes as UTF-8 JSON in the default converter format and replaces them in
        /// place with the same body written through LabviewJsonConverter.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<UserDataCreateOrUpdateUserDataItemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes =
                Encoding.UTF8.GetBytes(
                    JsonConvert.SerializeObject(
                        body,
                        LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv: parses with LabviewJsonConverter and writes back with the default
        /// converters, giving a body that MessageBody can parse later.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<UserDataCreateOrUpdateUserDataItemsRequestBody>(
                Encoding.UTF8.GetString(generic.BodyBytes),
                LabviewJsonConverter.Instance);
            generic.BodyBytes =
                Encoding.UTF8.GetBytes(
                    JsonConvert.SerializeObject(
                        body,
                        _converters));
        }

        public string GetBodyLogString()
        {
            var logString = string.Empty;
            // The inner interpolated string already holds its value in the current culture, so
            // calling ToString with the invariant culture returns it unchanged; the entry ends in
            // " | ".
            logString +=
                $"{$"Items={this.Items} | ".ToString(CultureInfo.InvariantCulture)}";
            return logString;
        }
    }
}
