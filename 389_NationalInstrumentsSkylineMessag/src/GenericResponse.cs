using System.Globalization;
using System.Text;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// This class represents a general bus message response
    /// <para>
    /// This class is intended for use by generated code, it is not intended for direct use as a consumer or publisher.
    /// </para>
    /// </summary>
    [Message(Name = Name)]
    public class GenericResponse : ResponseMessage
    {
        /// <summary>
        /// The backing store
        /// </summary>
        private Body _body;

        #region Constructors

        /// <summary>
        /// Defines the fixed name of this message.
        /// </summary>
        public const string Name = "GenericResponse";

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericResponse" /> class from
        /// <paramref name="message" />.
        /// </summary>
        /// <param name="message">The message with which to initialize this message.</param>
        internal GenericResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Message responding to.</param>
        internal GenericResponse(RoutedMessage routingSource) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // We need to simulate this constructor because our base class is a message,
            // not a response.
            CorrelationId = routingSource.CorrelationId;
            // Writing RequestName creates the lazily built body. Because BodyString is empty for a
            // new message, that body starts empty.
            RequestName = routingSource.MessageName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Message responding to.</param>
        /// <param name="error">The error.</param>
        internal GenericResponse(RoutedMessage routingSource, Error error) : this(routingSource)
        {
            // Error is set after the chained constructor has already filled in CorrelationId and
            // RequestName.
            Error = error;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the request name.
        /// </summary>
        [JsonIgnore]
        public string RequestName
        {
            get
            {
                return MessageBody.RequestName;
            }
            set
            {
                MessageBody.RequestName = value;
            }
        }

        /// <summary>
        /// Gets the message body
        /// </summary>
        [JsonIgnore]
        private Body MessageBody
        {
            get
            {
                // The body is parsed once and cached. Later changes to RequestName only affect the
                // cached object and reach the wire when GetMessageBodyAsBytes serializes it.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or null body yields an empty Body rather than null, so RequestName
                    // reads as null instead of throwing.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new Body()
                        : JsonConvert.DeserializeObject<Body>(bodyString);
                }
                return _body;
            }
        }
        #endregion

        #region Serialization Overrides

        /// <summary>
        /// Gets the Body of the validated message.
        /// 
        /// This base class assumes that the body of the message is a JSON string containing a
        /// serialized version of this message.  Typically, your concrete implementation
        /// should override this member if you have a different serialization scheme for
        /// your message body.
        /// </summary>
        /// <returns>
        /// The body of the validated message.
        /// </returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Always serializes the cached Body, so any other JSON fields in the received body are
            // dropped on re-send.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody));
        }

        #endregion

        /// <summary>
        /// Gets a string representation of the body of the message.
        /// Typically, you would not override any function name that starts with 
        /// <c>Get</c>, <c>Set</c>, or <c>Is</c>.  However, because there can be no 
        /// properties on a C# message class, we have to override this method.
        /// </summary>
        /// <returns>
        /// A string representation of the body of the message.
        /// </returns>
        protected override string GetBodyLogString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "RequestName={0} | ", RequestName);
            return sb.ToString();
        }

        /// <summary>
        /// Internal class to represent the body of a GenericResponse
        /// </summary>
        private class Body
        {
            /// <summary>
            /// The name of the associated request name.
            /// </summary>
            public string RequestName { get; set; }
        }
    }
}
