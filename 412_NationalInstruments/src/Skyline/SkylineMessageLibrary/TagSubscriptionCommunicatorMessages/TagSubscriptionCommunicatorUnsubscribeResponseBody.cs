/*
 * Holds a message body with one list of subscription IDs, which Json.NET maps to and from JSON
 * through the key given on the property.
 */
#pragma warning disable SA1507
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    #region Body Implementation

    /// <SUMMARY>
    /// This is the response message for the TagSubscriptionCommunicator to remove subscriptions
    /// </SUMMARY>
    public class TagSubscriptionCommunicatorUnsubscribeResponseBody
    {
        /// <summary>
        /// If incoming JSON lacks this key, Json.NET leaves the list null, not empty, so readers
        /// must check for null before iterating.
        /// </summary>
        [JsonProperty("invalidSubscriptionIds")]
        public List<String> InvalidSubscriptionIds { get; set; }
    }
    #endregion // Body Implementation
}
