using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// A user note attached to an alarm instance; AlarmInstance.Notes holds a list of these.
    /// </summary>
    public class AlarmNote
    {
        [JsonConstructor]
        public AlarmNote() { }

        /// <summary>
        /// The alarms user notes.
        /// </summary>
        [JsonProperty("note")]
        public String Note
        {
            get; set;
        }

        /// <summary>
        /// The user who added the note.
        /// </summary>
        [JsonProperty("user")]
        public String User
        {
            get; set;
        }

        /// <summary>
        /// The time the note was added to the alarm.
        /// </summary>
        [JsonProperty("createdAt")]
        public DateTime CreatedAt
        {
            get; set;
        }

        /// <summary>
        /// Two notes are equal when their creation time, text and user all match, with the texts
        /// compared ordinally.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            var x = (AlarmNote)obj;

            return x.CreatedAt.Equals(CreatedAt) &&
                String.Equals(x.Note, Note, StringComparison.Ordinal) &&
                String.Equals(x.User, User, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            // Uses the same three fields as Equals, so equal notes hash alike. Null strings add 0
            // to the hash.
            return ((((17 * 23 + CreatedAt.GetHashCode()) * 23 + (Note != null ? Note.GetHashCode() : 0)) * 23 + (User != null ? User.GetHashCode() : 0)));
        }

    }
}
