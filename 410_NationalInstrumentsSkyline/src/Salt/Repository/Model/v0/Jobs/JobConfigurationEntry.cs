/*
 * Holds a job's target, function, arguments, user and keyword arguments, read and written as JSON
 * under short keys such as "tgt" and "fun" and stored through the MongoDB driver. JobEntry
 * duplicates it through the copy constructor. Equals and GetHashCode compare entries by content,
 * with the loosely typed members going through DeepObjectComparer.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.Salt.Core;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs
{
    /// <summary>
    /// When a stored document has fields with no matching property, those fields are skipped on
    /// read instead of failing deserialization.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class JobConfigurationEntry : IEquatable<JobConfigurationEntry>
    {
        public JobConfigurationEntry()
        {
        }

        [JsonProperty(PropertyName = "tgt")]
        public Object Tgt {get; set;}

        [JsonProperty(PropertyName = "fun")]
        public Object Fun { get; set; }

        [JsonProperty(PropertyName = "arg")]
        public List<Object> Arg {get; set;}

        [JsonProperty(PropertyName = "user")]
        public String User { get; set; }

        [JsonProperty(PropertyName = "kwargs")]
        public JobKeywordArguments JobKeywordArguments { get; set; }

        /// <summary>
        /// Copies references only, so the new entry shares the same Arg list and
        /// JobKeywordArguments object as the source, and a change to one shows in the other.
        /// </summary>
        public JobConfigurationEntry(JobConfigurationEntry configuration)
        {
            User = configuration.User;
            Tgt = configuration.Tgt;
            Fun = configuration.Fun;
            Arg = configuration.Arg;
            JobKeywordArguments = configuration.JobKeywordArguments;
        }

        #region equality related

        public override bool Equals(object obj)
        {
            return Equals(obj as JobConfigurationEntry);
        }

        public bool Equals(JobConfigurationEntry other)
        {
            // User uses string equality, and Tgt and Fun use their own Equals. Arg goes element by
            // element through EnumerableEqual with a DeepObjectComparer. JobKeywordArguments is
            // compared with ==, which that class does not overload, so this is a reference
            // comparison.
            return other != null &&
                   User == other.User &&
                   JobKeywordArguments == other.JobKeywordArguments &&
                   Tgt.Equals(other.Tgt) &&
                   Fun.Equals(other.Fun) &&
                   Arg.EnumerableEqual(other.Arg, new DeepObjectComparer());
        }

        /// <summary>
        /// User and JobKeywordArguments may be null; Tgt, Fun and Arg are hashed through
        /// DeepObjectComparer.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -291644342;
            hashCode = hashCode * -1521134295 + (User?.GetHashCode() ?? 0);
            hashCode = hashCode * -1521134295 + (this.JobKeywordArguments?.GetHashCode() ?? 0);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Tgt);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Fun);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Arg);
            return hashCode;
        }

        #endregion
    }
}
