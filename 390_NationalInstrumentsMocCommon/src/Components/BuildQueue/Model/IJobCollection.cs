using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Provides IReadOnlyCollection behavior over a collection of build queue jobs
    /// </summary>
    public interface IJobCollection : IReadOnlyCollection<IBuildQueueJob>, INotifyCollectionChanged
    {
        /// <summary>
        /// Initializes the job collection.
        /// </summary>
        /// <param name="project">The open project.</param>
        void Initialize(Project project);

        /// <summary>
        /// Checks to see if a job is in progress for this output path.
        /// </summary>
        /// <param name="outputPath">The output path.</param>
        /// <returns>True if a build is in progress.</returns>
        bool JobInProgress(string outputPath);

        /// <summary>
        /// Creates a new uninitialized build queue job, and adds it to the collection.
        /// </summary>
        /// <param name="buildQueueJobId">The job Id.</param>
        /// <param name="envoy">The envoy that the job troubleshoots. This must not be null.</param>
        /// <param name="jobTypeIdentifier">The identifier that describes the type of job that is being built.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="cancellationTokenSource">Used to allow the system to cancel the build.</param>
        /// <param name="progressToken">Used to communicate the progress of the build.</param>
        /// <returns>The newly created job.</returns>
        IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId, Envoy envoy, string jobTypeIdentifier, string outputPath, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken);

        /// <summary>
        /// Creates a build queue job without an envoy associated with it.
        /// </summary>
        /// <param name="buildQueueJobId">The job Id.</param>
        /// <param name="jobTypeIdentifier">The identifier that describes the type of job that is being built.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="buildName">The name of the build.</param>
        /// <param name="cancellationTokenSource">Used to allow the system to cancel the build.</param>
        /// <param name="progressToken">Used to communicate the progress of the build.</param>
        /// <param name="host">The engine that stores shared services.</param>
        /// <returns>The newly created job.</returns>
        IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId, string jobTypeIdentifier, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host);

        /// <summary>
        /// Retries the specified job, by appending a new job to the end of the queue.
        /// </summary>
        /// <param name="job">the job to be retried</param>
        /// <param name="project">The project to get the envoy from.</param>
        void RetryJob(IBuildQueueJob job, Project project);

        /// <summary>
        /// Removes the job from the build queue.
        /// </summary>
        /// <param name="job">The job to remove from the build queue.</param>
        void RemoveJob(IBuildQueueJob job);

        /// <summary>
        /// Cancels the specified build queue job.
        /// </summary>
        /// <param name="buildQueueJob">The job to cancel.</param>
        void CancelJob(IBuildQueueJob buildQueueJob);

        /// <summary>
        /// Disconnect the collection of all the jobs it contains from their message bus endpoints
        /// </summary>
        Task DisconnectJobsAsync();

        /// <summary>
        /// Returns all children, including children of children, of a job
        /// </summary>
        /// <param name="rootJob">The root job to find children for</param>
        /// <returns>All children in the given root job's hierarchy</returns>
        IEnumerable<IBuildQueueJob> GetSelfAndChildJobs(IBuildQueueJob rootJob);

        /// <summary>
        /// Tries to get the root job associated with the output path
        /// </summary>
        /// <param name="outputPath">The output path to search for</param>
        /// <param name="buildQueueJob">The build queue job found, or null if the output path was not found</param>
        /// <returns>True if a root job was found that corresponds to the output path, false otherwise</returns>
        bool TryGetNonStaleRootJobByOutputPath(string outputPath, out IBuildQueueJob buildQueueJob);

        /// <summary>
        /// Clears out all stored jobs.
        /// </summary>
        void Reset();

        /// <summary>
        /// Recovers the jobs saved from a previous session. The posted build queue updates are the composition of the stored job files
        /// and the updates that have occurred since the end of the previous session.
        /// </summary>
        /// <param name="project">The project used to resolve envoys referenced by jobs.</param>
        void RecoverJobs(Project project);

        /// <summary>
        /// Handles the scenario where a component build has occurred on a renamed envoy's output file.  This will get the
        /// corresponding build record predating the rename, if it exists, and transfer the information to the new build record.
        /// This also handles the case where the rename has been put into effect prior to the build, updating all of the component
        /// records to contain the new output path.
        /// </summary>
        /// <param name="oldOutputFilePath">The output file path before the rename occurred.</param>
        /// <param name="newOutputFilePath">The output file path after the rename occurred.</param>
        /// <param name="newJobName">The new name to be assigned to the output file path.</param>
        void HandleOutputFileRename(string oldOutputFilePath, string newOutputFilePath, string newJobName);

        /// <summary>
        /// Determines if the component's compile file path is accessible.
        /// </summary>
        /// <param name="project">The open project.</param>
        bool IsCompileFileAccessible(Project project);

        /// <summary>
        /// Given a project, returns the compile file path for that project.
        /// </summary>
        /// <param name="project">The open project.</param>
        /// <returns>The compile file path.</returns>
        string GetCompileFilePath(Project project);

        /// <summary>
        /// Gets the root job of the hierarchy that contains the given job.
        /// </summary>
        /// <param name="job">The job to find the root job for</param>
        /// <returns>The root job</returns>
        IBuildQueueJob GetRootJob(IBuildQueueJob job);
    }
}
