using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{

    /// <summary>
    /// A unique occurrence of an alarm and its history.
    /// </summary>
    public class AlarmInstance
    {
        /// <summary>
        /// Newtonsoft.Json builds instances with this constructor and then fills each property from
        /// the JSON.
        /// </summary>
        [JsonConstructor]
        public AlarmInstance() { }

        /// <summary>
        /// A unique identifier that represents an occurrence of an alarm.
        /// </summary>
        [JsonProperty("instanceId")]
        public String InstanceId
        {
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
        /// Whether the alarm instance is raised.
        /// </summary>
        [JsonProperty("active")]
        public bool Active
        {
            get; set;
        }

        /// <summary>
        /// Whether the alarm instance is cleared.
        /// </summary>
        [JsonProperty("clear")]
        public bool Clear
        {
            get; set;
        }

        /// <summary>
        /// Whether the alarm instance has been acknowledged.
        /// </summary>
        [JsonProperty("acknowledged")]
        public bool Acknowledged
        {
            get; set;
        }

        /// <summary>
        /// Date and time of acknowledgement.
        /// </summary>
        [JsonProperty("acknowledgedAt")]
        public DateTime AcknowledgedAt
        {
            // This is a non-nullable DateTime, so an instance that was never acknowledged still
            // carries a value, DateTime.MinValue by default, rather than null.
            get; set;
        }

        /// <summary>
        /// The user who acknowledged.
        /// </summary>
        [JsonProperty("acknowledgedBy")]
        public String AcknowledgedBy
        {
            // The JsonProperty attribute gives this member the camelCase key "acknowledgedBy",
            // matching the keys on the other members.
            get; set;
        }

        /// <summary>
        /// Description of when this instance occurred.
        /// </summary>
        [JsonProperty("occurredAt")]
        public DateTime OccurredAt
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
        /// All transitions that led to current state of the alarm instance.
        /// </summary>
        [JsonProperty("transitions")]
        public List<AlarmTransition> Transitions
        {
            // This is the history behind the current state. Transitions beyond the retention limit
            // are not kept; only their number appears in TransitionOverflowCount.
            get; set;
        }

        /// <summary>
        /// How many transitions were in the alarm instance but not retained due to alarm instance transition size limits.
        /// </summary>
        [JsonProperty("transitionOverflowCount")]
        public int TransitionOverflowCount
        {
            // This counts the transitions that were dropped and not kept in Transitions. A value
            // of 0 means the full history is present.
            get; set;
        }

        /// <summary>
        /// A notification routing hint that can specify any number of notification strategies to attempt routing with.
        /// </summary>
        [JsonProperty("notificationStrategyIds")]
        public List<String> NotificationStrategyIds
        {
            get; set;
        }

        /// <summary>
        /// The severity level of the alarm instance transition.
        /// </summary>
        [JsonProperty("currentSeverityLevel")]
        public int CurrentSeverityLevel
        {
            get; set;
        }

        /// <summary>
        /// The highest severity level of all the alarm transitions.
        /// </summary>
        [JsonProperty("highestSeverityLevel")]
        public int HighestSeverityLevel
        {
            // This should be at least CurrentSeverityLevel, since it is the maximum over all
            // transitions, including any that were dropped into the overflow count.
            get; set;
        }

        /// <summary>
        /// Book keeping to indicate the last time alarm was updated.
        /// </summary>
        [JsonProperty("updatedAt")]
        public DateTime UpdatedAt
        {
            // This is a non-nullable DateTime; without an assigned value it serializes as
            // DateTime.MinValue.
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
        /// List of user defined alarms notes.
        /// </summary>
        [JsonProperty("notes")]
        public List<AlarmNote> Notes
        {
            get; set;
        }

        /// <summary>
        /// The unique identifier of the workspace in which the condition was created.
        /// </summary>
        [JsonProperty("workspaceId")]
        public String WorkspaceId
        {
            get; set;
        }
    }

}
