using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interface for objects that build instances of <see cref="IBuildQueueJob"/>.
    /// </summary>
    public interface IBuildQueueJobFactory
    {
        /// <summary>
        /// Creates an IBuildQueueJob instance.
        /// </summary>
        /// <param name="buildQueueJobId">The job id.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="envoy">The envoy.</param>
        /// <param name="cancellationTokenSource">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <returns>A <see cref="IBuildQueueJob"/> instance.</returns>        
        IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken);

        /// <summary>
        /// Creates an IBuildQueueJob instance.
        /// </summary>
        /// <param name="buildQueueJobId">The job id.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="buildName">The name of the build.</param>
        /// <param name="cancellationTokenSource">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>A <see cref="IBuildQueueJob"/> instance.</returns>
        IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host);

        /// <summary>
        /// Recovers a build target from persistence runtime content in the project file.
        /// </summary>
        /// <param name="jobElement">The build queue job runtime persistence element.</param>
        /// <param name="projectPath">The project path.</param>
        /// <param name="project">The associated project, if available.</param>
        /// <returns>The IBuildQueueJob.</returns>
        IBuildQueueJob RecoverJob(XElement jobElement, string projectPath, Project project);

        /// <summary>
        /// Serializes the runtime job into it's own VI in the project.
        /// </summary>
        /// <param name="job">The job to serialize.</param>
        /// <param name="jobRootElement">The root element for the job.</param>
        /// <param name="projectPath">The project path.</param>
        void SerializeJob(IBuildQueueJob job, XElement jobRootElement, string projectPath);

        /// <summary>
        /// Creates a retry job.
        /// </summary>
        /// <param name="job">The job to retry.</param>
        /// <param name="project">The associated project, if available.</param>
        /// <returns>The IBuildQueueJob.</returns>
        IBuildQueueJob CreateRetryJob(IBuildQueueJob job, Project project);

        /// <summary>
        /// Handles a content change in the serialized VI when a property is changed.
        /// </summary>
        /// <param name="job">The associated IBuildQueueJob.</param>
        /// <param name="propertyName">The name of the property that was changed.</param>
        /// <param name="jobElement">The XElement to update.</param>
        void HandleSerializedContentChange(IBuildQueueJob job, string propertyName, XElement jobElement);
    }

    /// <summary>
    /// Metadata accessor for classes that transform IBuildQueueJobFactory meta-data.
    /// </summary>
    public interface IJobFactoryMetadata
    {
        /// <summary>
        /// Type identifier for the job factory's job.
        /// </summary>
        string JobTypeIdentifier { get; }
    }
}
