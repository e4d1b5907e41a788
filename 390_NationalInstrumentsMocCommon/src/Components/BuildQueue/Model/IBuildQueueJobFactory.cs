using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Creates/recovers <see cref="IBuildQueueJob"/>s.
    /// </summary>
    public interface IBuildQueueJobFactory
    {
        /// <summary>
        /// Creates an <see cref="IBuildQueueJob"/>.
        /// </summary>
        /// <param name="buildQueueJobId">The job Id.</param>
        /// <param name="outputPath">The path to the output file. This file may not yet exist.</param>
        /// <param name="envoy">The representation of the envoy.</param>
        /// <param name="cancellationTokenSource">Used to cancel the build process.</param>
        /// <param name="progressToken">The container that can be used to report progress.</param>
        /// <returns>The instance of the job.</returns>
        IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken);

        /// <summary>
        /// Creates an <see cref="IBuildQueueJob"/>.
        /// </summary>
        /// <param name="buildQueueJobId">The job Id.</param>
        /// <param name="outputPath">The path to the output file. This file may not yet exist.</param>
        /// <param name="buildName">The name of the build name.</param>
        /// <param name="cancellationTokenSource">Used to cancel the build process.</param>
        /// <param name="progressToken">The container that can be used to report progress.</param>
        /// <param name="host">The engine.</param>
        /// <returns>The instance of the job.</returns>
        IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host);

        /// <summary>
        /// Recovers an <see cref="IBuildQueueJob"/>.
        /// </summary>
        /// <param name="jobElement">The XML element to be recovered.</param>
        /// <param name="projectDirectory">The project directory used to resolve paths and symbolic links.</param>
        /// <param name="project">The project containing the envoys represented by this job.</param>
        IBuildQueueJob RecoverJob(XElement jobElement, string projectDirectory, Project project);

        /// <summary>
        /// Serializes an <see cref="IBuildQueueJob"/> to the build queue file.
        /// </summary>
        /// <param name="job">The <see cref="IBuildQueueJob"/> to be serialized.</param>
        /// <param name="jobRootElement">The job's XElement.</param>
        /// <param name="projectDirectory">The project directory used to resolve paths and symbolic links in stored file.</param>
        void SerializeJob(IBuildQueueJob job, XElement jobRootElement, string projectDirectory);

        /// <summary>
        /// Creates a retry job that is a clone of the original job.
        /// </summary>
        /// <param name="job">The original job.</param>
        /// <param name="project">The project to get the envoy from.</param>
        IBuildQueueJob CreateRetryJob(IBuildQueueJob job, Project project);

        /// <summary>
        /// Handles and serialized content changes made by the caller. This will always come from a job listener.
        /// </summary>
        /// <param name="job">The job associated with this content.</param>
        /// <param name="propertyName">The name of the property changed.</param>
        /// <param name="jobElement">The root element that contains the serialized job changes.</param>
        void HandleSerializedContentChange(IBuildQueueJob job, string propertyName, XElement jobElement);
    }
}
