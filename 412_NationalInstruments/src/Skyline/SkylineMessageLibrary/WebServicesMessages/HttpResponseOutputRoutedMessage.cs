using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// Message that represents the body of an HttpResponseOutput.
    /// </summary>
    public class HttpResponseOutputRoutedMessageBody
    {
        /// <summary>
        /// Property; Gets or sets an identifier of the endpoint HTTP request.
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// Property; Gets or sets Name of the output.
        /// </summary>
        [JsonProperty("terminalName")]
        public string TerminalName { get; set; }

        /// <summary>
        /// Property; Gets or sets a value indicating whether the packet is the last packet of a response.
        /// </summary>
        [JsonProperty("isLastTerminal")]
        public bool IsLastTerminal { get; set; }
    }

    /// <summary>
    /// Message that represents the body of a HTTP output response.
    /// </summary>
    [Message(Name = HttpResponseOutputRoutedMessage.Name)]
    public class HttpResponseOutputRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "HttpResponseOutputRoutedMessage";

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpResponseOutputRoutedMessage"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public HttpResponseOutputRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpResponseOutputRoutedMessage"/> class.
        /// </summary>
        /// <param name="routingSource">A <see cref="IRoutingSource" /> object from an existing message</param>
        /// <param name="requestId">Property; Gets or sets an identifier of the HTTP request</param>
        /// <param name="terminalName">Property; Gets or sets an Name for the source HTTP output</param>
        /// <param name="isLastTerminal">Property; Gets or sets a value indicating whether this is the last output for a request</param>
        /// <param name="body">Property; Gets or sets a value for the body of the request Output.</param>
        public HttpResponseOutputRoutedMessage(IRoutingSource routingSource, string requestId, string terminalName, bool isLastTerminal, byte[] body)
            : base(HttpResponseOutputRoutedMessage.Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // These values travel as message properties beside the raw output bytes.
            this.RequestId = requestId;
            this.TerminalName = terminalName;
            this.IsLastTerminal = isLastTerminal;
            // A null output payload becomes an empty array.
            this.Body = body ?? new byte[0];
        }

        /// <summary>
        /// Gets or sets the message body that is specific to the type of the message.
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            get { return this.BodyBytes; }
            set { this.BodyBytes = value; }
        }

        /// <summary>
        /// Gets or sets an identifier of the HTTP request.
        /// </summary>
        [JsonIgnore]
        public string RequestId
        {
            get { return GetStringProperty("RequestId"); }
            // All properties are stored as invariant-culture strings.
            set { SetProperty("RequestId", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets an identifier of the HTTP OUTPUT TerminalName associated with the request.
        /// </summary>
        [JsonIgnore]
        public string TerminalName
        {
            get { return GetStringProperty("TerminalName"); }
            set { SetProperty("TerminalName", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the packet is the last packet of a request.
        /// </summary>
        [JsonIgnore]
        public bool IsLastTerminal
        {
            get { return GetBoolProperty("IsLastTerminal"); }
            // The boolean is stored as "True" or "False" and parsed by GetBoolProperty.
            set { SetProperty("IsLastTerminal", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Serializes the body of the message.
        /// </summary>
        /// <returns>Serialized body of the message</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Returns an empty array; the output payload itself is carried in BodyBytes.
            return new byte[0];
        }
    }
}
