using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <inheritdoc />
    /// <summary>
    /// A message for a message that does not return any response.
    /// </summary>
    public abstract class RoutedMessage : MessageBase
    {
        /// <summary>
        /// Constructs an <see cref="RoutedMessage" /> that ignores any response.
        /// </summary>
        /// <param name="messageName">The name of the message.</param>
        /// <param name="contentType">The content type of the message.</param>
        /// <param name="routingParam">The routing parameter of the message.</param>
        protected RoutedMessage(string messageName, string contentType, string routingParam)
            : base(messageName, contentType, routingParam)
        {
            // Only the name-based constructor sets IgnoreResponse. The GenericMessage and
            // header/body constructors leave whatever the base class sets.
            IgnoreResponse = true;
        }

        /// <summary>
        /// Constructs an <see cref="RoutedMessage" /> from the generic message type.
        /// </summary>
        /// <param name="message">The generic message to create from.</param>
        protected RoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// Constructs an <see cref="RoutedMessage" /> from the header and body.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="body">The body.</param>
        [Obsolete("Auto-generated code created with SkylineCodeGen versions prior to 20.1 should be regenerated to enable new ctor prototypes.", false)]
        [Newtonsoft.Json.JsonConstructor]
        protected RoutedMessage(MessageHeader header, byte[] body) : base(header, body)
        {
        }
    }

    /// <inheritdoc />
    /// <summary>
    /// A message that is a request.
    /// </summary>
    public abstract class RequestMessage : MessageBase
    {
        /// <summary>
        /// Constructs a <see cref="RequestMessage" /> from its name, content type and routing parameter.
        /// </summary>
        /// <param name="messageName">The name of the message.</param>
        /// <param name="contentType">The content type of the message.</param>
        /// <param name="routingParam">The routing parameter of the message.</param>
        protected RequestMessage(string messageName, string contentType, string routingParam)
            : base(messageName, contentType, routingParam)
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// Constructs a <see cref="RequestMessage" /> from a generic message.
        /// </summary>
        /// <param name="message">The generic message to create from.</param>
        protected RequestMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// Constructs a <see cref="RequestMessage" /> from the header and body.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [Obsolete("Auto-generated code created with SkylineCodeGen versions prior to 20.1 should be regenerated to enable new ctor prototypes.", false)]
        [Newtonsoft.Json.JsonConstructor]
        protected RequestMessage(MessageHeader header, byte[] body) : base(header, body)
        {
        }
    }

    /// <inheritdoc />
    /// <summary>
    /// A message that is a response.
    /// </summary>
    public abstract class ResponseMessage : MessageBase
    {
        /// <summary>
        /// Constructs a <see cref="ResponseMessage" /> from its name, content type and routing parameter.
        /// </summary>
        /// <param name="messageName">The name of the message.</param>
        /// <param name="contentType">The content type of the message.</param>
        /// <param name="routingParam">The routing parameter of the message.</param>
        protected ResponseMessage(string messageName, string contentType, string routingParam)
            : base(messageName, contentType, routingParam)
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// Constructs a <see cref="T:NationalInstruments.Skyline.MessageBus.ResponseMessage" /> from a generic message.
        /// </summary>
        /// <param name="message">The generic message.</param>
        protected ResponseMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// Constructs a <see cref="ResponseMessage" /> from the header and body.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [Obsolete("Auto-generated code created with SkylineCodeGen versions prior to 20.1 should be regenerated to enable new ctor prototypes.", false)]
        [Newtonsoft.Json.JsonConstructor]
        protected ResponseMessage(MessageHeader header, byte[] body) : base(header, body)
        {
        }
    }
}
