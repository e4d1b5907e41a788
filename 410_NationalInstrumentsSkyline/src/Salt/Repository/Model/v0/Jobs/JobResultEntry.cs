/*
 * Holds a job's result: return value, status codes, return code and success flag, mapped to JSON
 * keys and to MongoDB documents. Equals and GetHashCode pass the three loosely typed values
 * through DeepObjectComparer. ToString prints only the return code and success flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.Salt.Core;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs
{
    [BsonIgnoreExtraElements]
    public class JobResultEntry : IEquatable<JobResultEntry>
    {
        public JobResultEntry()
        {
        }

        /// <summary>
        /// Copies references, so the StatusCode list and any reference-type Return, Retcode or
        /// Success value are shared with the source.
        /// </summary>
        public JobResultEntry(JobResultEntry result)
        {
            Return = result.Return;
            Retcode = result.Retcode;
            Success = result.Success;
            StatusCode = result.StatusCode;
        }

        [JsonProperty(PropertyName = "return")]
        public Object Return { get; set; }

        [JsonProperty(PropertyName = "status_code")]
        public List<int> StatusCode { get; set;}

        [JsonProperty(PropertyName = "retcode")]
        public Object Retcode { get; set; }

        [JsonProperty(PropertyName = "success")]
        public Object Success { get; set; }

        #region General Overrides

        public override bool Equals(object obj)
        {
            return Equals(obj as JobResultEntry);
        }

        /// <summary>
        /// StatusCode takes no part in equality or hashing. Return, Retcode and Success may be
        /// null here.
        /// </summary>
        public bool Equals(JobResultEntry other)
        {
            // One comparer instance serves all three comparisons, and a null other gives false
            // before any of them runs.
            var comparer = new DeepObjectComparer();
            return other != null &&
                   comparer.Equals(Return, other.Return) &&
                   comparer.Equals(Retcode, other.Retcode) &&
                   comparer.Equals(Success, other.Success);
        }

        /// <summary>
        /// The hash uses DeepObjectComparer, as Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 162723743;
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Return);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Retcode);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Success);
            return hashCode;
        }
        public override string ToString()
        {
            var builder = new StringBuilder();
            // With a single object argument, String.Join takes its params overload, so this writes
            // the value's ToString text, or nothing when the value is null.
            builder.Append(" retcode:").Append(String.Join(", ", Retcode));
            builder.Append(" success:").Append(String.Join(", ", Success));
            return builder.ToString();
        }
        #endregion

    }
}
