using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// object that represents the Body of the Request sent when a get occurs.
    /// </summary>
    public class SmtpGetAddressGroupsRequestBody
    {
    }

    /// <summary>
    /// The GetAddressGroups request message.
    /// </summary>
    [Message(Name = SmtpGetAddressGroupsRequest.Name)]
    public class SmtpGetAddressGroupsRequest : RequestMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpGetAddressGroupsRequest";

        /// <summary>
        /// The routing parameter for this message.
        /// </summary>
        private const string RoutingParam = "Smtp";

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupsRequest"/> class from a generic message.
        /// </summary>
        /// <param name="message">The request message.</param>
        public SmtpGetAddressGroupsRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupsRequest"/> class.
        /// </summary>
        public SmtpGetAddressGroupsRequest()
            : base(Name, "application/json", RoutingParam)
        {
        }

    }
}
