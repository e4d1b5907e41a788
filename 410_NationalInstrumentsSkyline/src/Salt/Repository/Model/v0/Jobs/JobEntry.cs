/*
 * Represents one stored job: its identifiers, function, timestamps, state code, state data,
 * configuration and result, mapped to JSON keys and to MongoDB documents. The parameterless
 * constructor stamps a fresh job with the current local time and a new GUID job id. The copy
 * constructor, which Clone uses, rebuilds Config and Result through their own copy constructors.
 * Both timestamp setters pass every value through Truncate with a one-millisecond span, so Equals
 * and GetHashCode see the stored value, not the raw input.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using System.Text;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs
{
    [BsonIgnoreExtraElements]
    public class JobEntry : IEquatable<JobEntry>
    {
        /// <summary>
        /// These backing fields let the setters store the truncated value rather than the one
        /// passed in.
        /// </summary>
        private DateTime _createdTimestamp;
        private DateTime _lastUpdatedTimestamp;

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "jid")]
        public string Jid { get; set; }

        [JsonProperty(PropertyName = "fun")]
        public Object Functions { get; set; }

        [JsonProperty(PropertyName = "created_timestamp")]
        public System.DateTime CreatedTimestamp
        {
            get
            {
                return _createdTimestamp;
            }
            set
            {
                this._createdTimestamp = value.Truncate(TimeSpan.FromMilliseconds(1));
            }
        }

        [JsonProperty(PropertyName = "last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp {
            get
            {
                return _lastUpdatedTimestamp;
            }
            set
            {
                this._lastUpdatedTimestamp = value.Truncate(TimeSpan.FromMilliseconds(1));
            }
        }

        [JsonProperty(PropertyName = "_state_data")]
        public Dictionary<string, Object> JobStateData { get; set;}

        [JsonProperty(PropertyName = "state")]
        public int State { get; set; }

        [JsonProperty(PropertyName = "result")]
        public JobResultEntry Result { get; set; }

        [JsonProperty(PropertyName = "conf")]
        public JobConfigurationEntry Config { get; set; }

        public JobEntry()
        {
            CreatedTimestamp = System.DateTime.Now;
            // This copies from the already truncated CreatedTimestamp, so a new job starts with
            // both timestamps equal.
            LastUpdatedTimestamp = CreatedTimestamp;
            // Id is left null here; only Jid gets a value, a new GUID string.
            Jid = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Config and Result may be null and stay null. JobStateData
        /// is shared with the source, not copied.
        /// </summary>
        public JobEntry(JobEntry job)
        {
            Id = job.Id;
            Jid = job.Jid;
            Functions = job.Functions;
            CreatedTimestamp = job.CreatedTimestamp;
            JobStateData = job.JobStateData;
            LastUpdatedTimestamp = job.LastUpdatedTimestamp;
            State = job.State;
            // JobConfigurationEntry's copy constructor copies references, so Tgt, Fun, Arg and
            // JobKeywordArguments stay shared with the source job even though Config itself is a
            // new object.
            Config = job.Config == null ? null : new JobConfigurationEntry(job.Config);
            Result = job.Result == null ? null : new JobResultEntry(job.Result);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as JobEntry);
        }

        public bool Equals(JobEntry other)
        {
            // Functions takes no part in equality or hashing. JobStateData is compared with ==,
            // which is a reference comparison. Config and Result go through object.Equals, which
            // handles a null on either side before it calls the instance Equals.
            return other != null &&
                   Id == other.Id &&
                   Jid == other.Jid &&
                   JobStateData == other.JobStateData &&
                   CreatedTimestamp == other.CreatedTimestamp &&
                   LastUpdatedTimestamp == other.LastUpdatedTimestamp &&
                   State == other.State &&
                   object.Equals(Config, other.Config) &&
                   object.Equals(Result, other.Result);
        }

        public override int GetHashCode()
        {
            var hashCode = 1438684895;
            hashCode = hashCode * -1521134295 + (Id?.GetHashCode() ?? 0);
            hashCode = hashCode * -1521134295 + (Jid?.GetHashCode() ?? 0);
            // The dictionary's own GetHashCode is reference based, which matches the == comparison
            // in Equals.
            hashCode = hashCode * -1521134295 + (JobStateData?.GetHashCode() ?? 0);
            hashCode = hashCode * -1521134295 + CreatedTimestamp.GetHashCode();
            hashCode = hashCode * -1521134295 + LastUpdatedTimestamp.GetHashCode();
            hashCode = hashCode * -1521134295 + State.GetHashCode();
            hashCode = hashCode * -1521134295 + (Config?.GetHashCode() ?? 0);
            hashCode = hashCode * -1521134295 + (Result?.GetHashCode() ?? 0);
            return hashCode;
        }

        /// <summary>
        /// Prints only the two ids and the two timestamps; state, function, configuration and
        /// result are left out.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("id:").Append(Id);
            builder.Append(" jobId:").Append(Jid);
            builder.Append(" created timestamp:").Append(CreatedTimestamp);
            builder.Append(" lastupdated timestamp:").Append(LastUpdatedTimestamp);
            return builder.ToString();
        }

        /// <summary>
        /// Being virtual, this can be overridden; the base version returns a JobEntry built by the
        /// copy constructor.
        /// </summary>
        public virtual object Clone()
        {
            return new JobEntry(this);
        }
    }
}
