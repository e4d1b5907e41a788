using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interface for a build target that can be launched by the pipeline.
    /// </summary>
    public interface IBuildQueueJob : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the name of the build target. This name is used to populate the list of 
        /// build targets in the Create dropdown in the component toolbar.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets the envoy associated with this BuildQueueJob.
        /// </summary>
        Envoy AssociatedEnvoy { get; }

        /// <summary>
        /// Gets the name of the associated build.
        /// </summary>
        string BuildName { get; }

        /// <summary>
        /// Gets the type identifier of the build target.
        /// Used to recover jobs from project file.
        /// </summary>
        string JobTypeIdentifier { get; }

        /// <summary>
        /// Gets the output type name of this job.
        /// </summary>
        string OutputTypeName { get; }

        /// <summary>
        /// Returns the BuildQueueJobId for this BuildQueueJob.
        /// </summary>
        BuildQueueJobId BuildQueueJobId { get; }

        /// <summary>
        /// Gets the time the build has been running.
        /// </summary>
        TimeSpan TotalTime { get; }

        /// <summary>
        /// Gets the time the build was started.
        /// </summary>
        DateTime StartTime { get; }

        /// <summary>
        /// Gets or sets the state of the job (not started, running, success, failed, error, canceled).
        /// </summary>
        JobState State { get; set; }

        /// <summary>
        /// Gets the status of the job.
        /// </summary>
        string Status { get; }

        /// <summary>
        /// Gets the path that the output of the build will be saved.
        /// </summary>
        string OutputPath { get; }

        /// <summary>
        /// Gets the name of the current action in a multi-stage build.
        /// </summary>
        string CurrentActionName { get; }

        /// <summary>
        /// Gets the index of the current step in a multi-stage build.
        /// </summary>
        int CurrentStepIndex { get; }

        /// <summary>
        /// Gets the total number of steps in a build.
        /// </summary>
        int TotalSteps { get; }

        /// <summary>
        /// Determines if this BuildQueueJob has a child.
        /// </summary>
        bool HasChild { get; }

        /// <summary>
        /// Gets a value indicating whether or not the Error pane should be opened automatically when this job starts.
        /// </summary>
        bool ShouldOpenErrorPane { get; }

        /// <summary>
        /// Restarts the build job.
        /// </summary>
        void Restart();

        /// <summary>
        /// Cancels the build job.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Disconnects the build job.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Method is called when the job is deleted and can be used to perform clean-up.
        /// </summary>
        /// <param name="reason">The reason the job is being removed.</param>
        void OnRemove(JobRemoveReason reason);

        /// <summary>
        /// Creates the JobViewModel associated with this job.
        /// Note: it is expected that there will be an associated JobViewModelTemplate for each IBuildQueueJob implementation.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns>The BuildQueueJobViewModel for this BuildQueueJob.</returns>
        BuildQueueJobViewModel CreateJobViewModel(ICompositionHost host);
    }
}
