/*
 * Wraps the reply to a system-info query as a bus response message whose JSON body carries a
 * status code and a list of SystemInfoResponseData. Two constructors build an outgoing reply to a
 * requester, one with data and one with an Error, and the third wraps a GenericMessage that was
 * received. StatusCode and Result read and write one body object, which is parsed from BodyString
 * on first use and then cached. GetMessageBodyAsBytes serializes that same object back to bytes.
 * ToLv and FromLv rewrite a GenericMessage body in place, converting between the default JSON
 * converters and the LabVIEW converter.
 */
namespace NationalInstruments.SystemsManagement.SystemsDiscoveryMessages
{
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.SystemsManagement.MessageObjects;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// The bus Message attribute binds this class to the Name constant.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.Message(Name = SystemsDiscoveryGetSystemInfoResponse.Name)]
    public class SystemsDiscoveryGetSystemInfoResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SystemsDiscoveryGetSystemInfoResponse";

        /// <summary>
        /// The converters used to serialize and deserialize the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Cached body, null until MessageBody is first read; after that, every property read and
        /// write shares this one instance.
        /// </summary>
        private SystemsDiscoveryGetSystemInfoResponseBody _body;

        public SystemsDiscoveryGetSystemInfoResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Addresses the reply to routingSource.ReplyTo and copies its CorrelationId so the reply
        /// carries the request's id. A null routingSource throws before the base constructor runs.
        /// </summary>
        public SystemsDiscoveryGetSystemInfoResponse(IRoutingSource routingSource, int statusCode, List<SystemInfoResponseData> result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.StatusCode = statusCode;
            this.Result = result;
        }

        /// <summary>
        /// Only the Error is set and the body is not created here, so a later StatusCode read
        /// returns whatever MessageBody builds: 0 with a null Result when the body string is empty.
        /// </summary>
        public SystemsDiscoveryGetSystemInfoResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        /// <summary>
        /// JsonIgnore keeps this wrapper out of any Json.NET pass over the message object itself.
        /// The wire name comes from the body class.
        /// </summary>
        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                return this.MessageBody.StatusCode;
            }

            set
            {
                this.MessageBody.StatusCode = value;
            }
        }

        [JsonIgnore]
        public List<SystemInfoResponseData> Result
        {
            get
            {
                return this.MessageBody.Result;
            }

            set
            {
                this.MessageBody.Result = value;
            }
        }

        [JsonIgnore]
        private SystemsDiscoveryGetSystemInfoResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string jsonString = this.BodyString;
                    // A null or empty body string gives a fresh body (StatusCode 0, Result null)
                    // instead of parsing. Once cached, later changes to BodyString are not seen.
                    this._body = string.IsNullOrEmpty(jsonString) ? new SystemsDiscoveryGetSystemInfoResponseBody() : JsonConvert.DeserializeObject<SystemsDiscoveryGetSystemInfoResponseBody>(jsonString, _converters);
                }

                return this._body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values assigned through the properties are what get
            // written out.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Unlike MessageBody there is no empty-body check here, so BodyBytes must already hold
            // UTF-8 JSON.
            var messageObj = JsonConvert.DeserializeObject<SystemsDiscoveryGetSystemInfoResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageObj = JsonConvert.DeserializeObject<SystemsDiscoveryGetSystemInfoResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            // The reverse of ToLv: it parses with the LabVIEW converter and writes back with the
            // default converters.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, _converters));
        }

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            bodyString += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", this.StatusCode);
            // A List is formatted through its ToString, which prints the type name rather than the
            // items. A null Result prints as nothing, for example "StatusCode=200 | Result= | ".
            bodyString += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", this.Result);
            return bodyString;
        }
    }
}
