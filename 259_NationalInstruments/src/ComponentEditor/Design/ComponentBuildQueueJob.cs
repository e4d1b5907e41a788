using System;
using NationalInstruments.Compiler;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents integration-specific work that should be done after a component is built from the
    /// component editor.
    /// </summary>
    public abstract class ComponentBuildQueueJob : BuildQueueJobBase
    {
        /// <summary>
        /// Starts true, so progress events that arrive before this item's own build has started are
        /// ignored. HandleBuildEventStartedForCurrentItem clears it, and nothing sets it back.
        /// </summary>
        private bool _shouldIgnoreEvent = true;

        /// <summary>
        /// Creates a new instance of <see cref="ComponentBuildQueueJob" />.
        /// </summary>
        /// <param name="buildQueueJobId">The id of the <see cref="BuildQueueJobId" /> of the component's build request.</param>
        /// <param name="outputFilePath">The installation path of the built component.</param>
        /// <param name="envoy">The envoy of the .lvcomponent file that represents the component.</param>
        /// <param name="buildName">The name of the component build configuration.</param>
        /// <param name="cancellationTokenSource">The <see cref="CancellationTokenSource" /> of the build request.</param>
        /// <param name="progressToken">The progress token of the build request.</param>
        /// <param name="outputType">The output type of the component being built.</param>
        protected ComponentBuildQueueJob(
            BuildQueueJobId buildQueueJobId,
            string outputFilePath,
            Envoy envoy,
            string buildName,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken,
            string outputType)
            : base(buildQueueJobId, outputFilePath, envoy, buildName, cancellationTokenSource, progressToken, outputType)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="ComponentBuildQueueJob" /> from a serialized version.
        /// </summary>
        /// <param name="buildQueueJobId">The id of the <see cref="BuildQueueJobId" /> of the component's build request.</param>
        /// <param name="hasChild">
        /// True if the serialized component being built has child components to be
        /// built, otherwise false.
        /// </param>
        /// <param name="outputFilePath">The installation path of the built component.</param>
        /// <param name="envoy">The envoy of the .lvcomponent file that represents the component.</param>
        /// <param name="buildName">The name of the component build configuration.</param>
        /// <param name="jobState">The job state of the serialzied build request.</param>
        /// <param name="lastTotalTime">The total time required to build the component.</param>
        /// <param name="cancellationTokenSource">The <see cref="CancellationTokenSource" /> of the build request.</param>
        /// <param name="progressToken">The progress token of the build request.</param>
        /// <param name="outputType">The output type of the component being built.</param>
        protected ComponentBuildQueueJob(
            BuildQueueJobId buildQueueJobId,
            bool hasChild,
            string outputFilePath,
            Envoy envoy,
            string buildName,
            JobState jobState,
            TimeSpan lastTotalTime,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken,
            string outputType)
            : base(
                buildQueueJobId,
                hasChild,
                outputFilePath,
                envoy,
                buildName,
                jobState,
                lastTotalTime,
                cancellationTokenSource,
                progressToken,
                outputType)
        {
        }

        /// <summary>
        /// Gets called when a build request for the component associated with the current instance of
        /// <see cref="ComponentBuildQueueJob" /> has started.
        /// </summary>
        /// <param name="progressTokenEventArgs">Contains the data from the <see cref="ProgressToken" />.</param>
        protected override void HandleBuildEventStartedForCurrentItem(
            ProgressToken.ProgressTokenEventArgs progressTokenEventArgs)
        {
            // Cleared before the base call, so events handled from here on, including any raised
            // during the base call, are no longer ignored.
            _shouldIgnoreEvent = false;
            base.HandleBuildEventStartedForCurrentItem(progressTokenEventArgs);
        }

        /// <summary>
        /// Gets called when a build request updates. Spawns a child job in certain circumstances.
        /// </summary>
        /// <param name="progressTokenEventArgs">Contains the data from the <see cref="ProgressToken" />.</param>
        /// <remarks>
        /// This is called when the build request for the component is the root build request
        /// (build request with no parent), and the current build request contains a build request
        /// for a child component.
        /// </remarks>
        protected override void SpawnChildJobIfNecessary(ProgressToken.ProgressTokenEventArgs progressTokenEventArgs)
        {
            // This serves to ignore the parent build request for the component that's
            // about to be built from the component editor.
            if (_shouldIgnoreEvent)
            {
                return;
            }

            base.SpawnChildJobIfNecessary(progressTokenEventArgs);
        }

        /// <summary>
        /// Gets called when a build request has finished.
        /// </summary>
        /// <param name="extendedQualifiedNameOfCurrentTaskId">The extended qualified name of the build request.</param>
        /// <param name="currentTaskId">The Task Id.</param>
        protected override void HandleJobFinishedEvent(ExtendedQualifiedName extendedQualifiedNameOfCurrentTaskId, ProgressToken.TaskId currentTaskId)
        {
            // See the comments for SpawnChildJobIfNecessary. This serves to ignore the original build item.
            if (_shouldIgnoreEvent)
            {
                return;
            }

            // Only back-end compile tasks for a component are treated as finishing. This override
            // ignores finish events for any other task.
            if (IsExtendedQualifiedNameForComponent(extendedQualifiedNameOfCurrentTaskId) &&
                currentTaskId.TaskDescription == CompilerServiceHelper.BackEndCompileActivityName)
            {
                // Separates events for this job's own component from events for other components.
                if (IsEventForOriginalItem(extendedQualifiedNameOfCurrentTaskId))
                {
                    if (BuildQueueJobId.IsRootJob(BuildQueueJobId))
                    {
                        // Don't mark the event as finished here for a root build item, since
                        // HandleJobFinishedEvent will get called again for the final build step
                        // for components (CompilerServiceHelper.DeployActivityName).
                        //
                        // Consider the case when the build of the component begins: build item A is
                        // created to represent the build of the component, and build item B is
                        // spawned from A to represent the build of a child component. When build
                        // item B finishes, we don't want the item to show up as finished in the UI,
                        // so we don't mark the item finished here.
                    }
                    else
                    {
                        // A child job counts as complete once its own back-end compile has
                        // finished.
                        MarkFinishOrCancel();
                    }
                }
                else
                {
                    // A finish event for another component is handled as a possible child job of
                    // this one.
                    MarkChildJobOnRootJobFinishedIfNecessary(extendedQualifiedNameOfCurrentTaskId);
                }
            }
        }
    }
}
