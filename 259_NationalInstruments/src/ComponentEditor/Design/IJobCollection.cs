using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interface for a collection of job runtimes.
    /// </summary>
    public interface IJobCollection : IReadOnlyCollection<IBuildQueueJob>, INotifyCollectionChanged
    {
        /// <summary>
        /// Initializes JobCollection.
        /// </summary>
        /// <param name="project">Active project.</param>
        void Initialize(Project project);

        /// <summary>
        /// Determines if there is already a job running for a specific build target.
        /// </summary>
        /// <param name="buildQueueJobId">The BuildQueueJobId to run.</param>
        /// <returns>State for the build target for this job.</returns>
        bool JobInProgress(BuildQueueJobId buildQueueJobId);

        /// <summary>
        /// Create a new job.
        /// </summary>
        /// <param name="buildQueueJobId">The job id for the job to create.</param>
        /// <param name="envoy">The envoy.</param>
        /// <param name="jobTypeIdentifier">The type identifier of the job to create, i.e. Component API</param>
        /// <param name="outputPath">The output path where the file will be generated.</param>
        /// <param name="cancellationTokenSource">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <returns>The IBuildQueueJob instance.</returns>
        IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId, Envoy envoy, string jobTypeIdentifier, string outputPath, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken);

        /// <summary>
        /// Create a new job.
        /// </summary>
        /// <param name="buildQueueJobId">The job id for the job to create.</param>
        /// <param name="jobTypeIdentifier">The type identifier of the job to create, i.e. Component API.</param>
        /// <param name="outputPath">The output path where the file will be generated.</param>
        /// <param name="buildName">The name of the build.</param>
        /// <param name="cancellationTokenSource">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The IBuildQueueJob instance.</returns>
        IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId, string jobTypeIdentifier, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host);

        /// <summary>
        /// Retries an existing job.
        /// </summary>
        /// <param name="job">The IBuildQueueJob to retry.</param>
        /// <param name="project">The active project.</param>
        void RetryJob(IBuildQueueJob job, Project project);

        /// <summary>
        /// Removes a job from the collection.
        /// </summary>
        /// <param name="job">The IBuildQueueJob to remove.</param>
        void RemoveJob(IBuildQueueJob job);

        /// <summary>
        /// Cancels a running build job.
        /// </summary>
        /// <param name="buildQueueJobId">The job id of the job to cancel.</param>
        void CancelJob(BuildQueueJobId buildQueueJobId);

        /// <summary>
        /// Disconnects all the build jobs.
        /// </summary>
        void DisconnectJobs();

        /// <summary>
        /// Resets the JobCollection when the output directory is changed.
        /// </summary>
        void Reset();

        /// <summary>
        /// Recreate jobs from persistence VIs in the project.
        /// </summary>
        /// <param name="project">The project to open.</param>
        void RecoverJobs(Project project);

        /// <summary>
        /// Handles a file rename.
        /// </summary>
        /// <param name="oldBuildQueueJobId">The old build queue job id.</param>
        /// <param name="newBuildQueueJobId">The new build queue job id.</param>
        /// <param name="newJobName">The new job name, if it should be changed.</param>
        void HandleOutputFileRename(BuildQueueJobId oldBuildQueueJobId, BuildQueueJobId newBuildQueueJobId, string newJobName);

        /// <summary>
        /// Determines if the compile file is accessible.
        /// </summary>
        /// <param name="project">Active project.</param>
        /// <returns>True if the file is accessible.</returns>
        bool IsCompileFileAccessible(Project project);

        /// <summary>
        /// Gets the compile file path for the active project.
        /// </summary>
        /// <param name="project">Active project.</param>
        /// <returns>The path to the compile file.</returns>
        string GetCompileFilePath(Project project);

        /// <summary>
        /// Gets an IBuildQueueJob by the BuildQueueJobId.
        /// </summary>
        /// <param name="buildQueueJobId">The unique BuildQueueJobId.</param>
        /// <returns>The associated IBuildQueueJob.</returns>
        IBuildQueueJob GetBuildQueueJob(BuildQueueJobId buildQueueJobId);
    }
}
