using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// The payload for creating or updating an alarm instance. A single transition is sent,
    /// together with the identifying and descriptive fields of the instance.
    /// </summary>
    public class AlarmInstanceCreateOrUpdateRequestBody
    {
        /// <summary>
        /// An alarm transition typically represents a significant occurrence of an alarm. For most alarm types, there is typically more than one associated event, such as a raise and a clear. These events would be represented by alarm transitions.
        /// </summary>
        [JsonProperty("transition")]
        public AlarmTransition Transition
        {
            // A single transition per request. Each request adds one entry to the instance's
            // history.
            get; set;
        }

        /// <summary>
        /// The globally unique identifier for the alarm that generated the alarm instance.
        /// </summary>
        [JsonProperty("alarmId")]
        public String AlarmId
        {
            get; set;
        }

        /// <summary>
        /// The author created the alarm instance.
        /// </summary>
        [JsonProperty("createdBy")]
        public String CreatedBy
        {
            get; set;
        }

        /// <summary>
        /// A notification routing hint that can specify any number of notification strategies to attempt routing with.
        /// </summary>
        [JsonProperty("notificationStrategyIds")]
        public List<String> NotificationStrategyIds
        {
            // These hints apply to the whole request. AlarmTransition has its own
            // NotificationStrategyIds list as well.
            get; set;
        }

        /// <summary>
        /// The channel from the asset that is in/affected by the alarm....see alarm.
        /// </summary>
        [JsonProperty("channel")]
        public String Channel
        {
            get; set;
        }

        /// <summary>
        /// The type of asset that is in/affected by the alarm....see alarm.
        /// </summary>
        [JsonProperty("resourceType")]
        public String ResourceType
        {
            get; set;
        }

        /// <summary>
        /// The condition that triggered the alarm logic. This information may be useful for other applications if they need to interpret the instance further. Some producers may choose to encode information about an alarm instance in this condition field, such that other subscribers know what to expect from the remaining instance fields. For example, a producer may encode the ID of an asset in the condition field, such that a subscriber can retrieve customized images of that asset for display in an alarm workbench.
        /// </summary>
        [JsonProperty("condition")]
        public String Condition
        {
            get; set;
        }

        /// <summary>
        /// UI friendly version of the alarm name.
        /// </summary>
        [JsonProperty("displayName")]
        public String DisplayName
        {
            get; set;
        }

        /// <summary>
        /// Detailed description of the alarm instance.
        /// </summary>
        [JsonProperty("description")]
        public String Description
        {
            get; set;
        }

        /// <summary>
        /// A collection of key-value pairs associated with the alarm instance.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<String, String> Properties
        {
            get; set;
        }

        /// <summary>
        /// A collection of one or more description words to categorize an alarm instance according to its properties.
        /// </summary>
        [JsonProperty("keywords")]
        public List<String> Keywords
        {
            get; set;
        }

        /// <summary>
        /// The unique identifier of the workspace in which the condition was created.
        /// </summary>
        [JsonProperty("workspaceId")]
        public String WorkspaceId
        {
            // The workspace in which the instance is created. FilterDefinition.Workspaces can
            // match on it later.
            get; set;
        }
    }
}
