using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Alarms.AlarmInstanceMessages;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// One state change in an alarm instance's history; AlarmInstance.Transitions holds a list of
    /// these.
    /// </summary>
    public class AlarmTransition
    {
        /// <summary>
        /// Marks the parameterless constructor as the one Newtonsoft.Json uses, so it fills
        /// properties through their setters.
        /// </summary>
        [JsonConstructor]
        public AlarmTransition() { }

        /// <summary>
        /// Specifies the type of the transition.
        /// </summary>
        [JsonProperty("transitionType")]
        public AlarmTransitionType TransitionType
        {
            get; set;
        }

        /// <summary>
        /// Description of when the transition occurred
        /// </summary>
        [JsonProperty("occurredAt")]
        public DateTime OccurredAt
        {
            get; set;
        }

        /// <summary>
        /// The severity level of the alarm instance.
        /// </summary>
        [JsonProperty("severityLevel")]
        public int SeverityLevel
        {
            get; set;
        }

        /// <summary>
        /// A notification routing hint that can specify any number of notification strategies to attempt routing with.
        /// </summary>
        [JsonProperty("notificationStrategyIds")]
        public List<string> NotificationStrategyIds
        {
            get; set;
        }


        /// <summary>
        /// The alarm condition that applies to the transition.
        /// </summary>
        [JsonProperty("condition")]
        public string Condition
        {
            get; set;
        }

        /// <summary>
        /// A small phrase describing the alarm transition
        /// </summary>
        [JsonProperty("shortText")]
        public string ShortText
        {
            get; set;
        }

        /// <summary>
        /// Detailed information about the alarm event that this instance represents.
        /// </summary>
        [JsonProperty("detailText")]
        public string DetailText
        {
            get; set;
        }

        /// <summary>
        /// A collection of key-value pairs associated with the alarm instance.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties
        {
            get; set;
        }

        /// <summary>
        /// A collection of one or more description words to categorize an alarm instance according to its properties.
        /// </summary>
        [JsonProperty("keywords")]
        public List<string> Keywords
        {
            get; set;
        }

        /// <summary>
        /// Equality compares the time, both texts (ordinally, so case matters), the type, the
        /// keyword order and the properties. Severity, condition and notification strategies take
        /// no part, so two transitions that differ only in those fields are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so a subclass instance is never equal to a base
            // instance.
            if (obj == null || GetType() != obj.GetType()) return false;
            var x = (AlarmTransition)obj;

            return x.OccurredAt.Equals(OccurredAt) &&
                   string.Equals(x.DetailText, DetailText, StringComparison.Ordinal) &&
                   string.Equals(x.ShortText, ShortText, StringComparison.Ordinal) &&
                   x.TransitionType.Equals(TransitionType) &&
                   (x.Keywords == Keywords || (x.Keywords != null && Keywords != null && x.Keywords.SequenceEqual(Keywords))) &&
                   Properties.DictionaryEqual(x.Properties);
        }

        public override int GetHashCode()
        {
            // Only the type, time, short text and detail text feed the hash. Fields that take part
            // in Equals but not here still leave equal objects with equal hashes.
            return ((((17 * 23 + TransitionType.GetHashCode()) * 23 + OccurredAt.GetHashCode()) * 23 + (ShortText != null ? ShortText.GetHashCode() : 0)) * 23 + (DetailText != null ? DetailText.GetHashCode() : 0));
        }
    }
}
