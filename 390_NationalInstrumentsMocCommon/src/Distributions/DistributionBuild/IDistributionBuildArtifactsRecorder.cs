using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Defines the contract for DistributionBuildArtifactsRecorder.
    /// The intent is to use DistributionBuildArtifactsRecorder to track
    /// all artifacts produced during a distribution build.
    /// </summary>
    public interface IDistributionBuildArtifactsRecorder
    {
        /// <summary>
        /// Records a new distribution build artifact to be tracked.
        /// </summary>
        /// <param name="path">Absolute path to the build artifact.</param>
        void RecordBuildArtifact(string path);

        /// <summary>
        /// Removes a newly recorded build artifact from being tracked.
        /// </summary>
        /// <param name="path">Absolute path to the build artifact.</param>
        void DeleteBuildArtifactRecord(string path);

        /// <summary>
        /// A collection of properties related to the DistributionBuildArtifactsRecorder object containing artifact path information.
        /// </summary>
        IEnumerable<string> BuildArtifacts { get; }
    }
}
