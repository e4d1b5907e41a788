using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Salt Create Groups request message body.
    /// </summary>
    public class SaltCreateGroupsRequestBody
    {
        /// <summary>
        /// Array of request data objects.
        /// </summary>
        [JsonProperty("requestData")]
        public List<SaltObjects.CreateGroupsRequestData> RequestData { get; set; }
    }

    /// <summary>
    /// Salt Create Groups request message.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = SaltCreateGroupsRequest.Name)]
    public class SaltCreateGroupsRequest : RequestMessage
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string Name = "SaltCreateGroupsRequest";
        /// <summary>
        /// Routing by this parameter sends the request to the service rather than to a reply
        /// address.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Used both for lazy parsing and for serializing so the request list round-trips
        /// unchanged.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Null until MessageBody is first read, which chooses between parsing and an empty body.
        /// </summary>
        private SaltCreateGroupsRequestBody _body = null;

        /// <summary>
        /// Constructor to create Message instance from a GenericMessage.
        /// </summary>
        /// <param name="message">Generic message base.</param>
        public SaltCreateGroupsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor to properly set required parameters and default values where appropriate.
        /// </summary>
        /// <param name="requestData">Array of request data objects.</param>
        public SaltCreateGroupsRequest(List<SaltObjects.CreateGroupsRequestData> requestData) : base(Name, "application/json", RoutingParam)
        {
            // The list reference is stored as is, so later changes by the caller to that list show
            // up when the body is serialized.
            RequestData = requestData;
        }

        /// <summary>
        /// Array of request data objects.
        /// </summary>
        [JsonIgnoreAttribute]
        public List<SaltObjects.CreateGroupsRequestData> RequestData
        {
            get
            {
                return MessageBody.RequestData;
            }

            set
            {
                MessageBody.RequestData = value;
            }
        }

        [JsonIgnoreAttribute]
        private SaltCreateGroupsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // No body text yields a body whose RequestData list is null, not an empty
                    // list.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new SaltCreateGroupsRequestBody();
                    }
                    else
                    {
                        // Invalid JSON throws on the first read of RequestData.
                        _body = JsonConvert.DeserializeObject<SaltCreateGroupsRequestBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }

        /// <summary>
        /// Serialize the body instance to bytes to be sent on the wire.
        /// </summary>
        /// <returns>The serialized body as bytes.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Post message deserialization function, called by MessageBus when type not known.
        /// </summary>
        /// <param name="generic">the GenericMessage to translate.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the generic message bytes in place into the graphical-programming form.
            var body = JsonConvert.DeserializeObject<SaltCreateGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Prepare message for serialization.
        /// </summary>
        /// <param name="generic">the GenericMessage to convert.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv; bytes must already be graphical-programming JSON.
            var body = JsonConvert.DeserializeObject<SaltCreateGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Generate a string containing body information. Must be changed manually.
        /// </summary>
        /// <returns>A string ready for logging.</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;

            // A List prints its type name via ToString, so the log shows neither the count nor the
            // items.
            result += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);

            return result;
        }
    }
}
