using System;
using System.Collections.Generic;
using System.Text;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using NationalInstruments.Skyline.Salt.Core;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs
{
   /// <summary>
   /// a representation of the job base schema
   /// </summary>
   [BsonIgnoreExtraElements]
   [JsonObject(MemberSerialization.OptIn)]
   public class JobEntry : ICloneable, IEquatable<JobEntry>
   {
      // MongoDB tracks dates in *milliseconds* in UTC, so we need to discard resolution beyond one millisecond
      private static readonly TimeSpan s_timestampResolution = TimeSpan.FromMilliseconds(1);

      /// <summary>
      /// Job identifier in the datastore
      /// </summary>
      [JsonProperty("id")]
      public string Id { get; set; }

      /// <summary>
      /// Job identifier on the Salt master
      /// </summary>
      [JsonProperty("jid")]
      public string Jid { get; set; }

      private DateTime _createdTimestamp;

      /// <summary>
      /// Timestamp for when the job was created in the datastore
      /// </summary>
      [JsonProperty("created")]
      public DateTime CreatedTimestamp
      {
         get
         {
            return _createdTimestamp;
         }
         set
         {
            // Truncating on set keeps an in-memory value equal to the one read back from MongoDB;
            // e.g. 10:15:30.1234567 is kept as 10:15:30.123.
            _createdTimestamp = value.Truncate(s_timestampResolution);
         }
      }

      private DateTime _lastUpdatedTimestamp;

      /// <summary>
      /// Timestamp for when the job was last updated in the salt master
      /// </summary>
      [JsonProperty("updated")]
      public DateTime LastUpdatedTimestamp
      {
         get
         {
            return _lastUpdatedTimestamp;
         }
         set
         {
            _lastUpdatedTimestamp = value.Truncate(s_timestampResolution);
         }
      }

      private DateTime? _dispatchedTimestamp;

      /// <summary>
      /// Timestamp for when the job was submitted to the salt master
      /// </summary>
      [JsonProperty("dispatched")]
      public DateTime? DispatchedTimestamp
      {
         get
         {
            return _dispatchedTimestamp;
         }
         set
         {
            // A null value stays null; only a present time is truncated.
            _dispatchedTimestamp = value?.Truncate(s_timestampResolution);
         }
      }

      /// <summary>
      /// Current state of the job
      /// </summary>
      [JsonProperty("state")]
      public JobState State { get; set; }

      /// <summary>
      /// All user-defined metadata associated with the job
      /// </summary>
      [JsonProperty("metadata")]
      public Dictionary<string, object> Metadata { get; set; }

      /// <summary>
      /// The request to the salt master for this job schema
      /// </summary>
      [JsonProperty("request")]
      public JobConfigurationEntry Config { get; set; }

      /// <summary>
      /// Response from the job on completion
      /// </summary>
      [JsonProperty("response")]
      public JobResultEntry Result { get; set; }

      public JobEntry()
      {
         // Tracks when the jobentry is created
         var currentTimestamp = DateTime.Now;
         CreatedTimestamp = currentTimestamp;
         // Copies the already-truncated value, so a new entry starts with created and updated
         // times exactly equal.
         LastUpdatedTimestamp = CreatedTimestamp;
         // Each new instance gets a fresh GUID as Jid; any later assignment, such as one from a
         // stored document, replaces it.
         Jid = Guid.NewGuid().ToString();
      }

      /// <summary>
      /// Config and Result may be null. Metadata is shared with the source, and
      /// Config and Result are rebuilt through their copy constructors, which still share their
      /// lists.
      /// </summary>
      public JobEntry(JobEntry job)
      {
         Id = job.Id;
         Jid = job.Jid;
         CreatedTimestamp = job.CreatedTimestamp;
         DispatchedTimestamp = job.DispatchedTimestamp;
         LastUpdatedTimestamp = job.LastUpdatedTimestamp;
         State = job.State;
         Metadata = job.Metadata;
         Config = job.Config == null ? null : new JobConfigurationEntry(job.Config);
         Result = job.Result == null ? null : new JobResultEntry(job.Result);
      }

      public override bool Equals(object obj)
      {
         return Equals(obj as JobEntry);
      }

      public bool Equals(JobEntry other)
      {
         // Timestamps are compared exactly, which holds only because every setter truncates to
         // milliseconds. Config and Result use the static Equals, so two nulls count as equal.
         return other != null &&
                Id == other.Id &&
                Jid == other.Jid &&
                CreatedTimestamp == other.CreatedTimestamp &&
                DispatchedTimestamp == other.DispatchedTimestamp &&
                LastUpdatedTimestamp == other.LastUpdatedTimestamp &&
                State == other.State &&
                new DeepObjectComparer().Equals(Metadata, other.Metadata) &&
                Equals(Config, other.Config) &&
                Equals(Result, other.Result);
      }

      public override int GetHashCode()
      {
         var hashCode = 1438684895;
         hashCode = hashCode * -1521134295 + (Id?.GetHashCode() ?? 0);
         hashCode = hashCode * -1521134295 + Jid.GetHashCode();
         hashCode = hashCode * -1521134295 + CreatedTimestamp.GetHashCode();
         hashCode = hashCode * -1521134295 + DispatchedTimestamp.GetHashCode();
         hashCode = hashCode * -1521134295 + LastUpdatedTimestamp.GetHashCode();
         hashCode = hashCode * -1521134295 + State.GetHashCode();
         // Hashes the same fields as Equals, with Metadata through the same deep comparer; a field
         // added to one must be added to the other.
         hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Metadata);
         hashCode = hashCode * -1521134295 + (Config?.GetHashCode() ?? 0);
         hashCode = hashCode * -1521134295 + (Result?.GetHashCode() ?? 0);
         return hashCode;
      }


      public override string ToString()
      {
         var sb = new StringBuilder();
         sb.Append("id:").Append(Id);
         sb.Append(" jobId:").Append(Jid);
         sb.Append(" created timestamp:").Append(CreatedTimestamp);
         sb.Append(" dispatched timestamp:").Append(DispatchedTimestamp);
         sb.Append(" lastupdated timestamp:").Append(LastUpdatedTimestamp);
         return sb.ToString();
      }

      public virtual object Clone()
      {
         return new JobEntry(this);
      }
   }
}
