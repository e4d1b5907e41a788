#pragma warning disable SA1507
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    #region Body Implementation

    /// <SUMMARY>
    /// This is the request message for the TagSubscriptionCommunicator to request a list of active subscription IDs
    /// </SUMMARY>
    public class TagSubscriptionCommunicatorGetSubscriptionsRequestBody
    {
    }
    #endregion // Body Implementation

    #region Message Implementation

    /// <SUMMARY>
    /// This is the request message for the TagSubscriptionCommunicator to request a list of active subscription IDs
    /// </SUMMARY>
    [Message(Name = Name)]
    public class TagSubscriptionCommunicatorGetSubscriptionsRequest : RequestMessage
    {
        /// <SUMMARY>
        /// The TagSubscriptionCommunicator.GetSubscriptions message name
        /// </SUMMARY>
        public const string Name = "TagSubscriptionCommunicatorGetSubscriptionsRequest";

        #region Body Properties
        #endregion

        #region Constructor
        /// <SUMMARY>
        /// Constructs the Message from a generic message
        /// </SUMMARY>
        /// <PARAM name="message">The GenericMessage to be deserialized</PARAM>
        public TagSubscriptionCommunicatorGetSubscriptionsRequest(GenericMessage message) : base(message)
        {
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.GetSubscriptions message specifying the required properties
        /// </SUMMARY>
        public TagSubscriptionCommunicatorGetSubscriptionsRequest()
            : base(Name, "application/json", RoutingParam)
        {
        }

        #endregion // Constructor

        #region Private

        /// <summary>
        /// This request carries no body fields, so it defines no body serialization or LabVIEW
        /// conversion.
        /// </summary>
        private const string RoutingParam = "TagSubscriptionCommunicator";
        #endregion

    }
    #endregion // Message Implementation

}
