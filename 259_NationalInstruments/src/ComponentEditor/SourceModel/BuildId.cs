using System;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Identifies a build by its job type identifier and id.
    /// </summary>
    public struct BuildId : IEquatable<BuildId>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BuildId"/> struct.
        /// </summary>
        /// <param name="jobTypeIdentifier">The identifier of the job type.</param>
        /// <param name="id">The id of the build.</param>
        public BuildId(string jobTypeIdentifier, string id)
        {
            // Neither part is validated here. Equality compares both parts with ordinal string
            // comparison.
            JobTypeIdentifier = jobTypeIdentifier;
            Id = id;
        }

        /// <summary>
        /// Gets the identifier of the job type.
        /// </summary>
        public string JobTypeIdentifier { get; }

        /// <summary>
        /// Gets the id of the build.
        /// </summary>
        public string Id { get; }

        /// <inheritdoc />
        public bool Equals(BuildId other)
        {
            return JobTypeIdentifier == other.JobTypeIdentifier && Id == other.Id;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Only a boxed BuildId can compare equal. Any other type returns false.
            return obj is BuildId && Equals((BuildId)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Both parts are hashed directly, so each is expected to be non-null.
            return HashCodeHelper.CombineHashCodes(JobTypeIdentifier.GetHashCode(), Id.GetHashCode());
        }

        /// <summary>
        /// Tests two build ids for equality.
        /// </summary>
        public static bool operator ==(BuildId left, BuildId right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Tests two build ids for inequality.
        /// </summary>
        public static bool operator !=(BuildId left, BuildId right)
        {
            return !(left == right);
        }
    }
}
