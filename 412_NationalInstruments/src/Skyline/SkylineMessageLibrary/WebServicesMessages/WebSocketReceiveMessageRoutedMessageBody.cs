using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// Message that represents the body of a WebSocketReceiveMessageRoutedMessageBody.
    /// </summary>
    public class WebSocketReceiveMessageRoutedMessageBody
    {
        /// <summary>
        /// Property; Gets or sets an identifier for the websocket request connection.
        /// </summary>
        [JsonProperty("connectionId")]
        public string ConnectionId { get; set; }

        /// <summary>
        /// Property; Gets or sets the message type for the sent message.
        /// </summary>
        [JsonProperty("messageType")]
        public MessageType MessageType { get; set; }
    }
}
