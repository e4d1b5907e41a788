using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Message for requesting systems currently known to Salt master system. This includes
    /// any systems requesting association with Salt master and systems associated with
    /// Salt master.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetSystemsKeysRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetSystemsKeysRequest";

        /// <summary>
        /// The routing parameter for the message.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltGetSystemsKeysRequest"/> class
        /// </summary>
        public SaltGetSystemsKeysRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltGetSystemsKeysRequest"/> class.
        /// </summary>
        public SaltGetSystemsKeysRequest() : base(Name, "application/json", RoutingParam) { }
    }
}
