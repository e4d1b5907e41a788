using System;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Contains information about a build request for a component that can be used by
    /// <see cref="ComponentBuildQueueJob" /> to handle integration-specific work after the build of
    /// the component has finished.
    /// </summary>
    public struct BuildQueueJobId : IEquatable<BuildQueueJobId>
    {
        /// <summary>
        /// A child job keeps the root's id in RootBuildId, while a root job has both ids equal.
        /// </summary>
        internal BuildQueueJobId(BuildId currentBuildId, BuildId rootBuildId)
            : this()
        {
            CurrentBuildId = currentBuildId;
            RootBuildId = rootBuildId;
        }

        /// <summary>
        /// Creates the id of a root job. Both ids are the same, so IsRootJob returns true.
        /// </summary>
        internal BuildQueueJobId(BuildId currentBuildId)
            : this(currentBuildId, currentBuildId)
        {
        }

        /// <summary>
        /// Gets the build id of this job.
        /// </summary>
        internal BuildId CurrentBuildId { get; }

        /// <summary>
        /// Gets the build id of the root job.
        /// </summary>
        internal BuildId RootBuildId { get; }

        /// <summary>
        /// Determines if the specified build item is the root build item.
        /// </summary>
        /// <param name="buildQueueJobId">The build item to determine whether or not it is a "root" build item.</param>
        /// <returns>True if the specified build item is the root build item.</returns>
        public static bool IsRootJob(BuildQueueJobId buildQueueJobId)
        {
            // Example: ids (A, A) make a root job, while (B, A) is a child of root A.
            return buildQueueJobId.RootBuildId == buildQueueJobId.CurrentBuildId;
        }

        /// <inheritdoc />
        public bool Equals(BuildQueueJobId other)
        {
            // Two jobs are equal only when both the current and root ids match. The same current
            // id under different roots counts as a different job.
            return CurrentBuildId == other.CurrentBuildId && RootBuildId == other.RootBuildId;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is BuildQueueJobId && Equals((BuildQueueJobId) obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(CurrentBuildId.GetHashCode(), RootBuildId.GetHashCode());
        }

        /// <inheritdoc />
        public static bool operator ==(BuildQueueJobId left, BuildQueueJobId right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(BuildQueueJobId left, BuildQueueJobId right)
        {
            return !(left == right);
        }
    }
}
