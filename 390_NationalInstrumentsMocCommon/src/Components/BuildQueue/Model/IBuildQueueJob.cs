using System;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// This represents an individual job in the build queue. No information specific to components or distributions may be
    /// in this interface. G_UI will not be able to resolve any v5 names since this is shared with ARF.
    /// </summary>
    public interface IBuildQueueJob : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets/sets the name of the job. The job name is equivalent to the resource name of the output file.
        /// This is commonly referred to as display name in G manuals.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The envoy associated with the job itself. Will be null if it has already been destroyed.
        /// </summary>
        Envoy AssociatedEnvoy { get; }

        /// <summary>
        /// An additional hint about which envoy to use, which may not directly correspond
        /// with this particular instance. This is much like the .NET concept of ResourceKeys,
        /// but with the craziness of envoy references instead. Will be null if it has already been destroyed.
        /// </summary>
        Envoy HintEnvoy { get; }

        /// <summary>
        /// Gets the build name that defines how subtasks should be grouped in the queue. This is the string that
        /// should be used to key off the result panes, error panes, etc.
        /// </summary>
        string BuildName { get; }

        /// <summary>
        /// Gets a string that identifies the type of job. This is normally defined in a static constructor in order to avoid retype errors.
        /// </summary>
        string JobTypeIdentifier { get; }

        /// <summary>
        /// Gets a string that represents the output type of this job that should be displayed to the user.
        /// </summary>
        string OutputTypeName { get; }

        /// <summary>
        /// Gets the build queue job Id. This may be used in hashtables.
        /// </summary>
        BuildQueueJobId BuildQueueJobId { get; }

        /// <summary>
        /// Gets the total amount of time that this job has existed in the queue.
        /// </summary>
        TimeSpan TotalTime { get; }

        /// <summary>
        /// Gets the time that this job first entered the queue.
        /// </summary>
        DateTime StartTime { get; }

        /// <summary>
        /// Gets or sets the state of the job. The state indicates if the job is in progress, has succeeded,
        /// failed, or if an error occured.
        /// </summary>
        JobState State { get; set; }
        /// <summary>
        /// Gets a number, expressed as a string percentage - or some other string status, depending on the value of IsIndeterminate.
        /// This must never be Raw Text. If the graph changes this must reset to 0%.
        /// </summary>
        string Status { get; }

        /// <summary>
        /// Gets the path to the output file that will be built for this job.
        /// </summary>
        string OutputPath { get; }

        /// <summary>
        /// Gets the number of steps completed for this job. Zero indicates no steps have occurred or
        /// there is no accurate measurement to give for this step..
        /// </summary>
        int CurrentStepIndex { get; }

        /// <summary>
        /// Gets the number of steps for this job. Zero indicates no steps have occurred or
        /// there is no accurate measurement to give for this step..
        /// </summary>
        int TotalSteps { get; }

        /// <summary>
        /// Gets whether this job has at 
        /// least one 
        /// suboperation that has 
        /// executed since this last
        /// time this job was last executed. This property should not be serialized, as all status information is regenerated each time.
        /// </summary>
        bool HasChild { get; }

        /// <summary>
        /// Gets whether or not the source code from which this job was derived is no longer up-to-date with the actual source code.
        /// This property should not be serialized, as all staleness information is regenerated each time.
        /// </summary>
        bool IsStale { get; }

        /// <summary>
        /// Gets whether the Error Pane for this job should be opened. This property should not be serialized, as the same value will be
        /// regenerated when the build queue is restored from disk.
        /// </summary>
        bool ShouldOpenErrorPane { get; }

        /// <summary>
        /// Gets the display name of the action that the job is currently performing.
        /// </summary>
        string CurrentActionDisplayName { get; }

        /// <summary>
        /// Attempts to restart the job.
        /// </summary>
        void Restart();

        /// <summary>
        /// Attempts to cancel this job.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Ensures that the job releases all references to the contained envoys and associated resources.
        /// </summary>
        /// <returns>An awaitable <see cref="System.Threading.Tasks.Task"/>.</returns>
        Task DisconnectAsync();

        /// <summary>
        /// Notification that this job has been removed from the collection.
        /// </summary>
        /// <param name="reason">The specific reason to remove the job</param>
        void OnRemove(JobRemoveReason reason);

        /// <summary>
        /// Sets the job to be stale, so that the job will
        /// represent the outdated state of the target envoy.
        /// </summary>
        void SetStale();
    }

    /// <summary>
    /// Describes the purpose for removal of a build job
    /// </summary>
    public enum JobRemoveReason
    {
        /// <summary>
        /// The job is being removed through the typical use of the UI
        /// </summary>
        NormalRemove,

        /// <summary>
        /// The job is being removed as part of the use of "Retry"
        /// </summary>
        RemoveForRetry
    }
}
