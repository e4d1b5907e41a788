using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    /// <summary>
    /// Model for job creation with latest supported state
    /// </summary>
    public class JobEntry : IEquatable<JobEntry>
    {
        /// <summary>
        /// Creates a job.
        /// </summary>
        public JobEntry()
        {
            // The setter truncates the time, and LastUpdatedTimestamp copies that truncated value,
            // so both timestamps start out equal. The time is local, not UTC. Id stays null.
            CreatedTimestamp = System.DateTime.Now;
            LastUpdatedTimestamp = CreatedTimestamp;
            Jid = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// JobStateData is assigned, not copied, so the copy and the source share one dictionary. A
        /// null Result or Config stays null.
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
            Config = job.Config == null ? null : new JobConfigurationEntry(job.Config);
            Result = job.Result == null ? null : new JobResultEntry(job.Result);
        }

        private DateTime _createdTimestamp;
        private DateTime _lastUpdatedTimestamp;

        /// <summary>
        /// Unique identifier for this job.
        /// </summary>       
        [JsonPropertyName("id")]
        public string Id { get; set; }

        /// <summary>
        /// Job ID. Unique identifier for a job.
        /// </summary>
        [JsonPropertyName("jid")]
        public string Jid { get; set; }

        /// <summary>
        /// The functions used by this job
        /// </summary>
        [JsonPropertyName("fun")]
        public object Functions { get; set; }

        /// <summary>
        /// Timestamp when this job entry was created.
        /// </summary>
        [JsonPropertyName("created_timestamp")]
        public DateTime CreatedTimestamp
        {
            get => _createdTimestamp;
            set
            {
                // The value is stored truncated to whole milliseconds, so 10:15:30.4567891 becomes
                // 10:15:30.456. Equality and hashing therefore compare timestamps at millisecond
                // precision.
                _createdTimestamp = value.Truncate(TimeSpan.FromMilliseconds(1));
            }
        }

        /// <summary>
        /// Timestamp when this job entry was last updated.
        /// </summary>
        [JsonPropertyName("last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp
        {
            get => _lastUpdatedTimestamp;
            set
            {
                _lastUpdatedTimestamp = value.Truncate(TimeSpan.FromMilliseconds(1));
            }
        }

        /// <summary>
        /// Specific state data related to the current state of this job. For example, a job might be in the middle of a multi-step procedure and need to keep track of intermediate state data.
        /// </summary>
        [JsonPropertyName("_state_data")]
        public Dictionary<string, object> JobStateData { get; set; }

        /// <summary>
        /// Current state of this job.
        /// </summary>
        [JsonPropertyName("state")]
        public int State { get; set; }

        /// <summary>
        /// The result of the job
        /// </summary>        
        [JsonPropertyName("result")]
        public JobResultEntry Result { get; set; }

        /// <summary>
        /// The configuration used to create the job
        /// </summary>
        [JsonPropertyName("conf")]
        public JobConfigurationEntry Config { get; set; }

        public override bool Equals(object obj) => Equals(obj as JobEntry);

        /// <summary>
        /// JobStateData is compared by reference, so two entries with equal but separate
        /// dictionaries are not equal. Functions is not part of equality.
        /// </summary>
        public bool Equals(JobEntry other)
        {
            return other != null &&
                   Id == other.Id &&
                   Jid == other.Jid &&
                   JobStateData == other.JobStateData &&
                   CreatedTimestamp == other.CreatedTimestamp &&
                   LastUpdatedTimestamp == other.LastUpdatedTimestamp &&
                   State == other.State &&
                   Equals(Config, other.Config) &&
                   Equals(Result, other.Result);
        }

        /// <summary>
        /// Id, Jid, JobStateData and Config must be non-null here. The multiply-and-add steps
        /// depend on unchecked integer wraparound. JobStateData contributes its reference hash,
        /// which matches the reference comparison in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 1438684895;
            hashCode = hashCode * -1521134295 + Id.GetHashCode(StringComparison.InvariantCulture);
            hashCode = hashCode * -1521134295 + Jid.GetHashCode(StringComparison.InvariantCulture);
            hashCode = hashCode * -1521134295 + JobStateData.GetHashCode();
            hashCode = hashCode * -1521134295 + CreatedTimestamp.GetHashCode();
            hashCode = hashCode * -1521134295 + LastUpdatedTimestamp.GetHashCode();
            hashCode = hashCode * -1521134295 + State.GetHashCode();
            hashCode = hashCode * -1521134295 + Config.GetHashCode();
            hashCode = hashCode * -1521134295 + (Result?.GetHashCode() ?? 0);
            return hashCode;
        }

        /// <summary>
        /// Only the identifiers and timestamps are included. Timestamps are formatted with the
        /// current culture.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("id:").Append(Id);
            stringBuilder.Append(" jobId:").Append(Jid);
            stringBuilder.Append(" created timestamp:").Append(CreatedTimestamp);
            stringBuilder.Append(" lastupdated timestamp:").Append(LastUpdatedTimestamp);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns a deep clone of this job.
        /// </summary>
        public virtual object Clone() => new JobEntry(this);
    }
}
