/*
 * Provides shared recovery, serialization and retry defaults for build queue job factories.
 * RecoverJob parses a saved job element and filters it by state. It then resolves the job's source
 * file envoy from the project and only then hands off to the derived RecoverJobCore. Serialization
 * and content-change handling are delegated to the job itself, which must derive from
 * BuildQueueJobBase. Derived factories supply job creation and may opt into resuming unfinished
 * jobs through CanResumeJob.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A base class for build queue job factories.
    /// </summary>
    public abstract class BuildQueueJobFactoryBase : IBuildQueueJobFactory
    {
        /// <inheritdoc/>
        public abstract IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken);

        /// <inheritdoc/>
        [Obsolete("This constructor should be removed.")]
        public abstract IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host);

        /// <inheritdoc/>
        protected abstract IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy);

        /// <summary>
        /// Value indicating if this job kind supports resume.
        /// </summary>
        protected virtual bool CanResumeJob => false;

        /// <inheritdoc/>
        public virtual IBuildQueueJob RecoverJob(
            XElement jobElement,
            string projectPath,
            Project project)
        {
            // The element is parsed before any other check, so parsing runs even when the project
            // is null.
            var parsedJob = jobElement.ParseJobElement(projectPath);

            // The state filter runs first; a job it rejects yields null regardless of the project.
            if (!ShouldRecoverJob(parsedJob))
            {
                return null;
            }

            // Without a project the envoy cannot be resolved, so recovery yields null instead of a
            // job with no envoy.
            if (project == null)
            {
                return null;
            }

            Envoy definitionEnvoy = null;
            try
            {
                // Only resolved envoys that are source file references count, and the first one is
                // used.
                definitionEnvoy = project.Resolve(parsedJob.QualifiedName).Where(e => e.IsSourceFileReference())
                    .First();
            }
            catch (InvalidOperationException)
            {
                // First throws InvalidOperationException when no resolved envoy is a source file
                // reference, and the job is then dropped by returning null.
                return null;
            }

            // At this point the envoy is never null, so derived factories can build the job
            // directly.
            return RecoverJobCore(parsedJob, definitionEnvoy);
        }

        /// <summary>
        /// Checks if a parsed job should be recovered by checking if the job was completed or not attempted.
        /// </summary>
        /// <param name="parsedJob">Queue job to check recovery.</param>
        /// <returns> A boolean indicating whether a queue job should be recovered.</returns>
        protected virtual bool ShouldRecoverJob(ParsedJobElement parsedJob)
        {
            // Unfinished jobs depend on the resume setting, cancelled jobs are always dropped, and
            // any other state is recovered.
            switch (parsedJob.State)
            {
                // With the default CanResumeJob of false, a saved NotStarted or InProgress job is
                // discarded.
                case JobState.NotStarted:
                case JobState.InProgress:
                    return CanResumeJob;
                case JobState.Canceled:
                    return false;
                default:
                    return true;
            }
        }

        /// <inheritdoc/>
        public virtual void SerializeJob(
            IBuildQueueJob job,
            XElement jobRootElement,
            string projectPath)
        {
            ((BuildQueueJobBase)job).SerializeJob(jobRootElement, projectPath);
        }

        /// <inheritdoc/>
        public virtual IBuildQueueJob CreateRetryJob(IBuildQueueJob job, Project project)
        {
            // By default no retry job is offered; a derived factory must override this to return
            // one.
            return null;
        }

        /// <inheritdoc/>
        public virtual void HandleSerializedContentChange(IBuildQueueJob job, string propertyName, XElement jobElement)
        {
            ((BuildQueueJobBase)job).HandleSerializedContentChange(propertyName, jobElement);
        }
    }
}
