using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Linq;
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Text;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages 
{
    /// <summary>
    /// Body for a email has been dispatched broadcast.
    /// </summary>
    public class SmtpPublishedEmailBroadcastBody
    {
        /// <summary>
        /// The address group to publish to
        /// </summary>
        [JsonProperty("addressGroup")]
        public SmtpAddressGroupEntry AddressGroup { get; set; }

        /// <summary>
        /// The email subject to publishe to
        /// </summary>
        [JsonProperty("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// The content of the email to publish
        /// </summary>
        [JsonProperty("contents")]
        public string Contents { get; set; }

        /// <summary>
        /// Needed for deserialization by Newtonsoft.
        /// </summary>
        public SmtpPublishedEmailBroadcastBody()
        {
        }
    } 

    /// <summary>
    /// Represents a broadcast sent when an email request has been handled (email sent/rejected)
    /// </summary>
    [Message(Name = Name)]
    public class SmtpPublishedEmailBroadcast : BroadcastMessage
    {
        /// <summary>
        /// Key shared with the LabVIEW conversion table and the Message attribute.
        /// </summary>
        public const string Name = "SmtpPublishedEmailBroadcast";
        /// <summary>
        /// Broadcasts take an empty routing parameter, unlike requests, which use a service name.
        /// </summary>
        private const string RoutingParam = "";
        private static readonly JsonConverter[] _converters = DefaultConverters;

        //Body Object for the message
        private SmtpPublishedEmailBroadcastBody _body;

        #region ConstructorSection

        /// <summary>
        /// Create a new BroadcastMessage from a GenericMessage.
        /// </summary>
        /// <param name="message">A GenericMessage object.</param>
        public SmtpPublishedEmailBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Each setter goes through MessageBody, which creates an empty body the first time, so the
        /// order of the three assignments does not matter.
        /// </summary>
        public SmtpPublishedEmailBroadcast(SmtpAddressGroupEntry addressGroup, string subject, string contents)
            : base(Name, "application/json", RoutingParam)
        {
            AddressGroup = addressGroup;
            Subject = subject;
            Contents = contents;
        }

        #endregion

        #region PropertySection

        //Properties

        /// <summary>
        /// The address group to publish to
        /// </summary>
        [JsonIgnore]
        public SmtpAddressGroupEntry AddressGroup
        {
            get
            {
                return MessageBody.AddressGroup;
            }
            set
            {
                MessageBody.AddressGroup = value;
            }
        }

        /// <summary>
        /// The email subject to publishe to
        /// </summary>
        [JsonIgnore]
        public string Subject
        {
            get
            {
                return MessageBody.Subject;
            }
            set
            {
                MessageBody.Subject = value;
            }
        }

        /// <summary>
        /// The content of the email to publish
        /// </summary>
        [JsonIgnore]
        public string Contents
        {
            get
            {
                return MessageBody.Contents;
            }
            set
            {
                MessageBody.Contents = value;
            }
        }

        [JsonIgnore]
        private SmtpPublishedEmailBroadcastBody MessageBody
        {
            get
            {
                // Returning the cached body keeps values set by the constructor or the setters.
                if (_body != null) 
                    return _body;

                var bodyString = BodyString;
                // A missing body produces all-null fields, so AddressGroup, Subject and Contents
                // may each be null for a received message.
                _body = String.IsNullOrEmpty(bodyString) 
                    ? new SmtpPublishedEmailBroadcastBody() 
                    : JsonConvert.DeserializeObject<SmtpPublishedEmailBroadcastBody>
                        (bodyString, _converters);
                return _body;
            }
        }

        #endregion

        #region MethodSection
        //Method Implementations

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// A method to convert the message to labview format
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Changes the bytes in place. Nested SmtpAddressGroupEntry values go through the same
            // converter.
            var deserialized = JsonConvert.DeserializeObject<SmtpPublishedEmailBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(deserialized, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// A method to convert from labview format
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var deserialized = JsonConvert.DeserializeObject<SmtpPublishedEmailBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(deserialized, _converters));
        }

        /// <summary>
        /// A method to convert to a log string
        /// </summary>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // AddressGroup is formatted through its ToString, and a null value prints as empty.
            // The whole contents of the email are logged.
            body += "AddressGroup={0} | ".FormatWithInvariantCulture(AddressGroup);
            body += "Subject={0} | ".FormatWithInvariantCulture(Subject);
            body += "Contents={0} | ".FormatWithInvariantCulture(Contents);
            return body;
        }
        #endregion
    }
}
