using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Stores the information needed to create a child build queue job.
    /// </summary>
    internal class ChildBuildQueueJobCreationInfo
    {
        /// <summary>
        /// Associated Envoy
        /// </summary>
        internal Envoy BuiltEnvoy { get; private set; }

        /// <summary>
        /// Type identifier: Used by the UI to determine icons, etc.
        /// </summary>
        internal string JobTypeIdentifier { get; private set; }

        /// <summary>
        /// Built from the component's BuildId and the root job's RootBuildId.
        /// </summary>
        internal BuildQueueJobId JobID { get; private set; }

        internal string OutputFilePath { get; private set; }

        /// <summary>
        /// The parent's token, passed through so the child job can reflect the component's build
        /// status.
        /// </summary>
        internal ProgressToken ObservedProgressToken { get; private set; }

        /// <summary>
        /// All values are fixed here, since the setters are private.
        /// </summary>
        internal ChildBuildQueueJobCreationInfo(Envoy envoy, string typeIdentifier, BuildQueueJobId jobID, string outputFilePath, ProgressToken progressToken)
        {
            BuiltEnvoy = envoy;
            JobTypeIdentifier = typeIdentifier;
            JobID = jobID;
            OutputFilePath = outputFilePath;
            ObservedProgressToken = progressToken;
        }
    }
}
