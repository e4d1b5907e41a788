/*
 * Request to unregister systems, carrying a list of target names plus force and queue flags. The
 * building constructor names the message, passes the "SystemsManagement" routing value to the
 * base, and sets the three values through properties backed by a lazily parsed body. A received
 * GenericMessage is read through the same properties. GetMessageBodyAsBytes serializes the cached
 * body, and ToLv and FromLv convert a GenericMessage body between the default converters and the
 * LabVIEW converter.
 */
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.SystemsManagement.MessageObjects;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// When fields are absent from the JSON, Tgt deserializes as null and Force and Queue as false.
    /// </summary>
    public class SystemsManagementUnregisterMinionRequestBody
    {
        /// <summary>
        /// Target system names to unregister. Use &#39;*&#39; as wildcard.
        /// </summary>
        [JsonProperty("tgt")]
        public List<string> Tgt { get; set; }

        /// <summary>
        /// If true, systems will be unregistered regardless of their state.
        /// </summary>
        [JsonProperty("force")]
        public bool Force { get; set; }

        /// <summary>
        /// if true, systems will be queued up to be unregistered at a later time.
        /// </summary>
        [JsonProperty("queue")]
        public bool Queue { get; set; }
    }

    [NationalInstruments.Skyline.MessageBus.Message(Name = SystemsManagementUnregisterMinionRequest.Name)]
    public class SystemsManagementUnregisterMinionRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SystemsManagementUnregisterMinionRequest";

        /// <summary>
        /// The converters used to serialize and deserialize the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Body shared by the properties and the serializer, created the first time MessageBody is
        /// read.
        /// </summary>
        private SystemsManagementUnregisterMinionRequestBody _body;
        /// <summary>
        /// Routing value passed to the base constructor for every newly built request.
        /// </summary>
        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementUnregisterMinionRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The first property assignment creates the body through MessageBody. The target list is
        /// stored by reference, not copied.
        /// </summary>
        public SystemsManagementUnregisterMinionRequest(List<string> tgt, bool force, bool queue)
            : base(Name, "application/json", RoutingParam)
        {
            this.Tgt = tgt;
            this.Force = force;
            this.Queue = queue;
        }

        /// <summary>
        /// JsonIgnore keeps these wrappers out of serialization of the message object, so the wire
        /// names are the body's "tgt", "force" and "queue".
        /// </summary>
        [JsonIgnore]
        public List<string> Tgt
        {
            get
            {
                return this.MessageBody.Tgt;
            }

            set
            {
                this.MessageBody.Tgt = value;
            }
        }

        [JsonIgnore]
        public bool Force
        {
            get
            {
                return this.MessageBody.Force;
            }

            set
            {
                this.MessageBody.Force = value;
            }
        }

        [JsonIgnore]
        public bool Queue
        {
            get
            {
                return this.MessageBody.Queue;
            }

            set
            {
                this.MessageBody.Queue = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementUnregisterMinionRequestBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string jsonString = this.BodyString;
                    // Parses only when the body string has text; otherwise it starts from a blank
                    // body with a null Tgt and both flags false. Later edits to BodyString are not
                    // picked up once this is cached.
                    this._body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementUnregisterMinionRequestBody() : JsonConvert.DeserializeObject<SystemsManagementUnregisterMinionRequestBody>(jsonString, _converters);
                }

                return this._body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes whatever values the properties last wrote to the cached body.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Rewrites BodyBytes in place from default-converter JSON to LabVIEW-converter JSON.
            // Input that is not UTF-8 JSON throws because there is no empty guard.
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementUnregisterMinionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementUnregisterMinionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            // Mirror of ToLv, reading with the LabVIEW converter and writing with the default
            // converters.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, _converters));
        }

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            // Tgt is a List, so it prints its type name rather than the target names. A null list
            // prints as nothing.
            bodyString += string.Format(CultureInfo.InvariantCulture, "Tgt={0} | ", this.Tgt);
            bodyString += string.Format(CultureInfo.InvariantCulture, "Force={0} | ", this.Force);
            // Flags format as True or False, giving for example "Force=False | Queue=True | ".
            bodyString += string.Format(CultureInfo.InvariantCulture, "Queue={0} | ", this.Queue);
            return bodyString;
        }
    }
}
