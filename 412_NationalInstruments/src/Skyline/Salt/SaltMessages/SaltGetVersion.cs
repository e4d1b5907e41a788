using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Empty on purpose: the version request sends no fields.
    /// </summary>
    public class SaltGetVersionRequestBody
    {
    }

    /// <summary>
    /// The body is never parsed or serialized here, so no converters or cached body are needed;
    /// only name, content type and routing are set.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltGetVersionRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetVersionRequest";
        // The routing param for this message to be routed to the Salt service.
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Initializes an instance of a SaltGetVersionRequest message from a generic message.
        /// </summary>
        /// <param name="message">The generic message to initialize the instance from.</param>
        public SaltGetVersionRequest(GenericMessage message) : base(message)
        { }

        /// <summary>
        /// Constructs a request message.
        /// </summary>
        public SaltGetVersionRequest()
            : base(Name, "application/json", RoutingParam)
        {
        }
    }
}
