using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// This class is a helper class that allows plugins to be created by extending this class.
    /// </summary>
    public abstract class BuildQueueJobFactoryBase : IBuildQueueJobFactory
    {
        /// <summary>
        /// Load a job from an Xml file <see cref="IBuildQueueJobFactory.RecoverJob"/>
        /// </summary>
        /// <param name="jobElement">element to load from</param>
        /// <param name="projectDirectory">Directory of project</param>
        /// <param name="project">Project to load the envoy from</param>
        /// <returns></returns>
        public virtual IBuildQueueJob? RecoverJob(XElement jobElement, string projectDirectory, Project project)
        {
            // Parsing happens before the state filter, so a malformed element throws even if it
            // would not be recovered.
            var parsedJob = BuildQueueJobBaseHelper.ParseJobElement(jobElement, projectDirectory);
            // Filtered-out jobs are dropped from the recovered list by returning null.
            if (!ShouldRecoverJob(parsedJob))
            {
                return null;
            }

            Envoy? envoy = null;
            try
            {
                // Only envoys that reference a source file qualify, and the first one is used.
                // First throws InvalidOperationException when none qualify; that case returns
                // null.
                envoy = project.Resolve(parsedJob.QualifiedName).First(e => e.IsSourceFileReference());
            }
            catch (InvalidOperationException)
            {
                //envoy not found so we do nothing, other code will handle it gracefullly
                return null;
            }
             
            // Non-null here, since First either returned an envoy or threw.
            return RecoverJobCore (parsedJob, envoy!);
        }

        /// <summary>
        /// Determines whether not started and in progress jobs can be resumed. For backwards compatibility override to return
        /// false. Override to return true if we want to resume batch jobs.
        /// </summary>
        protected virtual bool CanResumeJob => false;

        /// <summary>
        /// Determine if a job should be recovered and re-added to the JobList.
        /// </summary>
        protected virtual bool ShouldRecoverJob(ParsedJobElement parsedJob)
        {
            var state = parsedJob.State;
            // Canceled jobs are never restored. Success, Failed and any other state always are.
            // NotStarted and InProgress follow CanResumeJob.
            switch (state)
            {
                case JobState.NotStarted: // legacy condition, only associated with Service Locator jobs
                case JobState.InProgress:
                    return CanResumeJob;
                case JobState.Canceled:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// <see cref="IBuildQueueJobFactory.CreateJob"/>
        /// </summary>
        public abstract IBuildQueueJob? CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken? progressToken);

        /// <summary>
        /// <see cref="IBuildQueueJobFactory.CreateJob"/>
        /// </summary>
        [Obsolete("This constructor should be removed.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "For Backwards Compatibility.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "For Backwards Compatibility.")]
        public abstract IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken? progressToken, ICompositionHost host);

        /// <summary>
        /// Core recover job method. Create the object.
        /// </summary>
        protected abstract IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy);


        /// <summary>
        /// Write a job to Xml file.
        /// </summary>
        public virtual void SerializeJob(IBuildQueueJob job, XElement jobRootElement, string projectDirectory)
        {
            ((BuildQueueJobBase)job).SerializeJob(jobRootElement, projectDirectory);
        }


        /// <summary>
        /// Create a retried version of a failed/canceled job. By default, no job can be retried.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Not be applicable")]
        public virtual IBuildQueueJob? CreateRetryJob(IBuildQueueJob job, Project project)
        {
            // Null means the job cannot be retried.
            return null;
        }

        /// <summary>
        /// When the JobList is updated, serialize the state of a job.
        /// This call must complete very quickly as it can block job state updates.
        /// </summary>
        /// <param name="job">Job whose state has changed</param>
        /// <param name="propertyName">Property of the job that was changed</param>
        /// <param name="jobElement">Element in the running xml to edit</param>
        public virtual void HandleSerializedContentChange(IBuildQueueJob job, string propertyName, XElement jobElement)
        {
            ((BuildQueueJobBase)job).HandleSerializedContentChange(propertyName, jobElement);
        }
    }
}
