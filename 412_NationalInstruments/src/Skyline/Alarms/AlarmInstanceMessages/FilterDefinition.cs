using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// This describes parameters for performing a query on alarm instances.
    /// </summary>
    public class FilterDefinition
    {
        /// <summary>
        /// The query filter. Newtonsoft.Json builds it through this constructor and then sets each
        /// property that appears in the JSON.
        /// </summary>
        [JsonConstructor]
        public FilterDefinition() { }

        /// <summary>
        /// Will only match asset + alarms for all of the filters that are specified.
        /// </summary>
        [JsonProperty("filters")]
        public Filters Filters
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
            // The bool, int and DateTime members cannot be null, so each one is always serialized,
            // with false, 0 or DateTime.MinValue when left unset. A receiver cannot tell an unset
            // value from an explicit one.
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
        /// Match based on when the alarm was acknowledged not before.
        /// </summary>
        [JsonProperty("acknowledgedAtMin")]
        public DateTime AcknowledgedAtMin
        {
            // The Min and Max pairs bound a range: Min is "not before" and Max is "not after", as
            // the summaries state.
            get; set;
        }

        /// <summary>
        /// Match based on when the alarm was acknowledged not after.
        /// </summary>
        [JsonProperty("acknowledgedAtMax")]
        public DateTime AcknowledgedAtMax
        {
            get; set;
        }

        /// <summary>
        /// Match based on when the alarm occurred, not before.
        /// </summary>
        [JsonProperty("occurredAtMin")]
        public DateTime OccurredAtMin
        {
            get; set;
        }

        /// <summary>
        /// Match based on when the alarm occurred, not after.
        /// </summary>
        [JsonProperty("occurredAtMax")]
        public DateTime OccurredAtMax
        {
            get; set;
        }

        /// <summary>
        /// The severity level of the alarm instance transition.
        /// </summary>
        [JsonProperty("currentSeverityLevelMin")]
        public int CurrentSeverityLevelMin
        {
            // The severity bounds default to 0, so an unset Max serializes as 0.
            get; set;
        }

        /// <summary>
        /// Max severity.
        /// </summary>
        [JsonProperty("currentSeverityLevelMax")]
        public int CurrentSeverityLevelMax
        {
            get; set;
        }

        /// <summary>
        /// The highest severity level of all the alarm transitions.
        /// </summary>
        [JsonProperty("highestSeverityLevelMin")]
        public int HighestSeverityLevelMin
        {
            get; set;
        }

        /// <summary>
        /// Max severity.
        /// </summary>
        [JsonProperty("highestSeverityLevelMax")]
        public int HighestSeverityLevelMax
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
        /// Provides the ability to filter on workspaces in which alarm instances have been updated.
        /// </summary>
        [JsonProperty("workspaces")]
        public List<String> Workspaces
        {
            // Unlike AlarmInstance, which carries a single WorkspaceId, this filter takes a list
            // of workspaces.
            get; set;
        }
    }
}
