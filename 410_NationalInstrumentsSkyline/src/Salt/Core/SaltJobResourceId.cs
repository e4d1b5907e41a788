using System;
using System.Text;
namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// This class provides the resource definition for the <code>SaltJob</code> model.
    /// </summary>
    public class SaltJobResourceId : IEquatable<SaltJobResourceId>
    {
        /// <summary>
        /// Empty constructor for deserializing
        /// </summary>
        public SaltJobResourceId()
        {
        }

        /// <summary>
        /// Converting constructor
        /// </summary>
        /// <param name="jobId">The resource's JobId</param>
        /// <param name="minionId">The resource's MinionId</param>
        public SaltJobResourceId(string jobId, string minionId)
        {
            JobId = jobId;
            MinionId = minionId;
        }

        /// <summary>
        /// The JobId
        /// </summary>
        public string JobId { get; set; }

        /// <summary>
        /// The MinionId
        /// </summary>
        public string MinionId { get; set; }

        public bool Equals(SaltJobResourceId other)
        {
            // Uses ordinal string equality on both parts, and null parts are equal to each other.
            return other != null && JobId == other.JobId && MinionId == other.MinionId;
        }

        public override bool Equals(object obj)
        {
            // The type test is true only for a non-null instance of this type or a subtype, so
            // null returns false.
            return (obj is SaltJobResourceId) && Equals((SaltJobResourceId) obj);
        }

        public override int GetHashCode()
        {
            // Overflow from the multiplications must wrap rather than throw.
            unchecked
            {
                var hash = 1438684895;
                // A null JobId or MinionId hashes as zero, consistent with Equals accepting null
                // parts.
                hash = hash * -1521134295 + (JobId?.GetHashCode() ?? 0);
                hash = hash * -1521134295 + (MinionId?.GetHashCode() ?? 0);
                return hash;
            }
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("<jobId:").Append(JobId);
            builder.Append(", minionId:").Append(MinionId).Append(">");

            return builder.ToString();
        }
    }
}
