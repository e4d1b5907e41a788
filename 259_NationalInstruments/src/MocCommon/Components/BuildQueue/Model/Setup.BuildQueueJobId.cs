using System;
using System.ComponentModel.Composition;
using System.Windows.Threading;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Uniquely identifies a build queue job. The build ID identifies all the subjob spawned by a job and the root build ID
    /// indicates root build source model element to separate everything else.
    /// </summary>
    public struct BuildQueueJobId : IEquatable<BuildQueueJobId>
    {
        /// <summary>
        /// A child job keeps its own current ID but shares the root ID of the job that spawned it,
        /// so every job of one build can be found by RootBuildId.
        /// </summary>
        internal BuildQueueJobId(BuildId currentBuildId, BuildId rootBuildId) : this()
        {
            this.CurrentBuildId = currentBuildId;
            this.RootBuildId = rootBuildId;
        }

        /// <summary>
        /// A root job has the same current and root ID; IsRootJob relies on this constructor
        /// setting both.
        /// </summary>
        internal BuildQueueJobId(BuildId currentBuildId) : this(currentBuildId, currentBuildId) { }

        internal BuildId CurrentBuildId { get; }

        internal BuildId RootBuildId { get; }

        public static bool IsRootJob(BuildQueueJobId buildQueueJobId) => buildQueueJobId.RootBuildId == buildQueueJobId.CurrentBuildId;

        /// <summary>
        /// Both parts must match, so a child job never equals its root job even though they share
        /// RootBuildId.
        /// </summary>
        public bool Equals(BuildQueueJobId other) => this.CurrentBuildId == other.CurrentBuildId && this.RootBuildId == other.RootBuildId;

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            return obj is BuildQueueJobId && this.Equals((BuildQueueJobId)obj);
        }

        /// <summary>
        /// The hash uses both parts to match Equals, which lets the struct key the active-job
        /// dictionary.
        /// </summary>
        public override int GetHashCode() => HashCodeHelper.CombineHashCodes(this.CurrentBuildId.GetHashCode(), this.RootBuildId.GetHashCode());

        public static bool operator == (BuildQueueJobId left, BuildQueueJobId right) => left.Equals(right);

        public static bool operator != (BuildQueueJobId left, BuildQueueJobId right) => !(left == right);
    }

    /// <summary>
    /// This static class provides methods to serialize and deserialize BuildQueueJobId object.
    /// </summary>
    internal static class BuildQueueJobIdHelper
    {
        internal static void Serialize(BuildQueueJobId buildQueueJobId, XElement jobElement)
        {
            // Create XML element for current build id and root build id.
            XElement currentBuildIdElement = new XElement(CurrentBuildIdTag);
            BuildIdHelper.Serialize(buildQueueJobId.CurrentBuildId, currentBuildIdElement);

            XElement rootBuildIdElement = new XElement(RootBuildIdTag);
            BuildIdHelper.Serialize(buildQueueJobId.RootBuildId, rootBuildIdElement);

            jobElement.Add(currentBuildIdElement);
            jobElement.Add(rootBuildIdElement);
        }

        /// <summary>
        /// Reads the two elements written by Serialize by the same tag names, so renaming either
        /// tag stops saved job lists from yielding their IDs.
        /// </summary>
        internal static BuildQueueJobId Deserialize(XElement jobElement)
        {
            BuildId currentBuildId = BuildIdHelper.Deserialize(jobElement.Element(CurrentBuildIdTag));
            BuildId rootBuildId = BuildIdHelper.Deserialize(jobElement.Element(RootBuildIdTag));
            return new BuildQueueJobId(currentBuildId, rootBuildId);
        }

        private const string CurrentBuildIdTag = "CurrentBuildId";

        private const string RootBuildIdTag = "RootBuildId";
    }
}
