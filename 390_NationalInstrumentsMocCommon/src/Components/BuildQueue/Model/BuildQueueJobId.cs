using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Unequal build ids indicate two different job(such as standalone build and concurrent build) for the same component, application or project.
    /// </summary>
    public struct BuildQueueJobId : System.IEquatable<BuildQueueJobId>
    {
        /// <summary>
        /// A child job keeps its own id as CurrentBuildId and the id of the job that pulled it in
        /// as a dependency as RootBuildId.
        /// </summary>
        internal BuildQueueJobId(BuildId currentBuildId, BuildId rootBuildId) : this()
        {
            CurrentBuildId = currentBuildId;
            RootBuildId = rootBuildId;
        }

        /// <summary>
        /// A job started on its own is its own root, so both ids are the same and IsRootJob returns
        /// true.
        /// </summary>
        internal BuildQueueJobId(BuildId currentBuildId) : this(currentBuildId, currentBuildId) { }

        /// <summary>
        /// Id of current job.
        /// </summary>
        internal BuildId CurrentBuildId { get; }

        /// <summary>
        /// Id of parent job who triggers the compilation of current job as a dependency.
        /// </summary>
        internal BuildId RootBuildId { get; }

        /// <summary>
        /// Indicates is root job.
        /// </summary>
        public static bool IsRootJob(BuildQueueJobId buildQueueJobId)
        {
            // Root status follows only from the two ids being equal; no separate flag is stored or
            // serialized.
            return buildQueueJobId.RootBuildId == buildQueueJobId.CurrentBuildId;
        }

        /// <inheritdoc/>
        public bool Equals(BuildQueueJobId other)
        {
            // Both ids must match, so the same component built standalone and as a child of
            // another build gives two distinct job ids.
            return CurrentBuildId == other.CurrentBuildId && RootBuildId == other.RootBuildId;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // A boxed value of any other type, including a bare BuildId, never equals a job id.
            if (!(obj is BuildQueueJobId))
                return false;

            return Equals((BuildQueueJobId)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash combines the same two fields that Equals compares, which keeps it
            // consistent for dictionary and set use.
            return HashCodeHelper.CombineHashCodes(CurrentBuildId.GetHashCode(), RootBuildId.GetHashCode());
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>True if the two objects are equal.</returns>
        public static bool operator ==(BuildQueueJobId left, BuildQueueJobId right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>True if the two objects are inequal.</returns>
        public static bool operator !=(BuildQueueJobId left, BuildQueueJobId right)
        {
            return !(left == right);
        }

        private const string CurrentBuildIdTag = "CurrentBuildId";
        private const string RootBuildIdTag = "RootBuildId";

        /// <summary>
        /// Serializes a <see cref="BuildQueueJobId"/>.
        /// </summary>
        public void Serialize(XElement jobElement)
        {
            // Each id goes into its own named child element, and Deserialize looks them up by
            // these same tags, so the tag constants must not change while saved jobs exist.
            var currentBuildIdElement = new XElement(CurrentBuildIdTag);
            BuildIdHelper.Serialize(CurrentBuildId, currentBuildIdElement);
            var rootBuildIdElement = new XElement(RootBuildIdTag);
            BuildIdHelper.Serialize(RootBuildId, rootBuildIdElement);

            jobElement.Add(currentBuildIdElement);
            jobElement.Add(rootBuildIdElement);
        }

        /// <summary>
        /// Deserializes a <see cref="BuildQueueJobId"/>.
        /// </summary>
        public static BuildQueueJobId Deserialize(XElement jobElement)
        {
            // A missing tag gives a null element from Element; what BuildIdHelper.Deserialize does
            // with that is up to it.
            var currentBuildId = BuildIdHelper.Deserialize(jobElement.Element(CurrentBuildIdTag));
            var rootBuildId = BuildIdHelper.Deserialize(jobElement.Element(RootBuildIdTag));

            return new BuildQueueJobId(currentBuildId, rootBuildId);
        }
    }
}
