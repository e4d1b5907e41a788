/*
 * Holds a single boot-time string. Two entries are equal when their BootTime strings match under
 * ordinal, case-sensitive comparison, and the hash adds that string's hash to a fixed seed.
 */
using System;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs
{
    [BsonIgnoreExtraElements]
    public class JobStateDataEntry : IEquatable<JobStateDataEntry>
    {
        public JobStateDataEntry()
        {
        }

        public String BootTime { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as JobStateDataEntry);
        }

        public bool Equals(JobStateDataEntry other)
        {
            return other != null && BootTime.Equals(other.BootTime, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return (1353091168 + BootTime.GetHashCode());
        }

    }
}
