using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// This class represents bus messages broadcast to the system in general.
    /// <para>
    /// A message should inherit from this class if it has no direct responses.
    /// </para>
    /// </summary>
    public abstract class BroadcastMessage : MessageBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BroadcastMessage"/> class.
        /// </summary>
        /// <param name="messageName">
        /// The name of the message.
        /// </param>
        /// <param name="contentType">
        /// The content type of the message.
        /// </param>
        /// <param name="routingParam">
        /// The routing param.
        /// </param>
        protected BroadcastMessage(string messageName, string contentType, string routingParam)
            : base(messageName, contentType, routingParam)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BroadcastMessage"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        protected BroadcastMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BroadcastMessage"/> class.
        /// </summary>
        /// <param name="header">
        /// The header.
        /// </param>
        /// <param name="body">
        /// The body.
        /// </param>
        [JsonConstructor]
        [Obsolete("Auto-generated code created with SkylineCodeGen versions prior to 20.1 should be regenerated to enable new ctor prototypes.", false)]
        protected BroadcastMessage(MessageHeader header, byte[] body) : base(header, body)
        {
        }

        #endregion
    }
}
