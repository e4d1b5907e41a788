/*
 * A build queue job for a component that changes how the base job reacts to progress events. A
 * flag starts set and is cleared once a build-stage event is seen through either progress
 * override. While the flag is still set, an all-finished notification reaches the base only when
 * errors exist. A finished build-stage task of this job marks the job done, and a child job also
 * reports its completion. Component progress tasks spawn child component jobs, whose output paths
 * are derived from this job's OutputPath. Overall failures move a not-started or in-progress job
 * to Failed.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Represents one end to end build job for Components.
    /// </summary>
    public abstract class ComponentBuildQueueJob : BuildQueueJobBase
    {
        /// <summary>
        /// True until a build-stage event arrives, so an early all-finished notification without
        /// errors is dropped instead of ending the job.
        /// </summary>
        private bool _shouldIgnoreAllFinishedEvent = true;

        protected ComponentBuildQueueJob(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy envoy, string buildName,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, string outputType)
            : base(buildQueueJobId, outputFilePath, envoy, buildName, cancellationTokenSource, progressToken, outputType)
        {
        }

        protected ComponentBuildQueueJob(ParsedJobElement parsedJob, Envoy envoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken,
            string outputType) : base(parsedJob, envoy, cancellationTokenSource, progressToken, outputType)
        {
        }


        protected override void UpdateJobProgress(ProgressTaskId progressTaskId)
        {
            // Any build-stage event clears the flag, whether or not it belongs to this job.
            if (IsBuildStageEvent(progressTaskId))
                _shouldIgnoreAllFinishedEvent = false;

            base.UpdateJobProgress(progressTaskId);
        }

        protected override void UpdateObservedProgressToken(ProgressTaskId taskId, ProgressToken progressToken)
        {
            if (IsBuildStageEvent(taskId))
            {
                // The ProgressToken from the ProgressTaskBuildStages event will be the same object as the one from the
                // ProgressTaskStarted event for the last CreateExecutableArtifacts sub-stage task.  It will get canceled
                // when the job state becomes Canceled.  Let the task state be overridden to Canceled.
                ProgressToken = progressToken;
                _shouldIgnoreAllFinishedEvent = false;
            }

            base.UpdateObservedProgressToken(taskId, progressToken);
        }

        protected override bool RequiresLoadBeforeProgressedNotifications(ProgressTaskId taskId)
        {
            // Only tasks whose compilable definition is a component must be loaded before
            // progressed notifications are sent.
            return ComponentBuildQueueJobUtilities.IsComponent(taskId.CompilableDefinitionNameForTaskItem);
        }

        protected override void SpawnChildJob(ProgressTaskId taskId, ProgressToken progressToken)
        {
            // Tasks for non-component definitions spawn no child job.
            if (ComponentBuildQueueJobUtilities.IsComponent(taskId.CompilableDefinitionNameForTaskItem))
            {
                ComponentBuildQueueJobUtilities.CreateChildComponentBuildQueueJob(this,
                    taskId.CompilableDefinitionNameForTaskItem, progressToken, GetOutputPathForChildComponentBuildJob);
            }
        }

        /// <summary>
        /// Passed as a delegate to CreateChildComponentBuildQueueJob, so each child's output path
        /// is computed from this job's OutputPath.
        /// </summary>
        private string GetOutputPathForChildComponentBuildJob(ComponentConfiguration componentConfiguration,
            IBuildableComponentSubtype buildableComponentSubtype)
        {
            return ComponentTargetCompileFileHelpers.GetOutputFilePathForChildComponent(componentConfiguration,
                        buildableComponentSubtype, OutputPath);
        }

        protected override void HandleTaskFinishedEvent(ProgressTaskId taskId, ProgressToken originatingProgressToken)
        {
            var targetName = taskId.CompilableDefinitionNameForTaskItem;
            // Both checks must hold: a finished task of another job, or a non-build-stage task of
            // this job, leaves the state unchanged.
            if (IsProgressTaskForCurrentJob(taskId) && IsBuildStageEvent(taskId))
            {
                MarkFinishOrCancel(false);

                // Only a non-root job reports its completion, keyed by the target's definition
                // name.
                if (!IsRootJob)
                {
                    ReportCompletionOfChildJob(targetName);
                }                
            }
        }

        protected override void HandleAllFinishedEvent()
        {
            // Example: the flag is still true and there are no errors, so the event is ignored. If
            // a build-stage event was seen, or errors exist, the base handler runs.
            if(!_shouldIgnoreAllFinishedEvent || HasErrors())
                base.HandleAllFinishedEvent();
        }

        protected override void HandleOverallBuildFailure(Envoy hintEnvoy)
        {
            // Only a not-started or in-progress job is moved to Failed and set to open the error
            // pane. A job in any other state keeps it, but the base handler runs in every case.
            if (State == JobState.InProgress || State == JobState.NotStarted)
            {
                State = JobState.Failed;
                ShouldOpenErrorPane = true;
                HintEnvoy = hintEnvoy;
            }
            base.HandleOverallBuildFailure(hintEnvoy);
        }
    }
}
