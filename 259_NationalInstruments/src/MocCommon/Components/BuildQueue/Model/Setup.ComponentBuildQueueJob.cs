using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    public abstract class ComponentBuildQueueJob : BuildQueueJobBase
    {
        protected ComponentBuildQueueJob(BuildQueueJobId buildQueueJobId, string outputFilePath,
            Envoy envoy, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, string outputType)
            : base(buildQueueJobId, outputFilePath, envoy, buildName, cancellationTokenSource, progressToken, outputType)
        {
        }

        protected ComponentBuildQueueJob(BuildQueueJobId buildQueueJobId, bool hasChild, string outputFilePath, Envoy envoy,
            string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken, string outputType)
            :base(buildQueueJobId, hasChild, outputFilePath, envoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, outputType)
        {
        }

        /// <summary>
        /// This method will act as an event handler for "BuildEventStarted" event generated from progressToken and call actual overridden implementation in the base class once a predetermined condition is met.
        /// This method is here to prevent child class from overriding the base class implementation and ensure that only child classes that will explicitly call this method before making explicit changes to actually handle events.
        /// It will start handling event after it receives "BuildEventStarted" event for target original owner of build queue job.
        /// </summary>
        /// <param name="progressTokenEventArgs">Event args.</param>
        protected override void HandleBuildEventStartedForCurrentItem(ProgressToken.ProgressTokenEventArgs progressTokenEventArgs)
        {
            // From here on this job handles child spawning and finish events. The flag is never
            // set back, so it stays on for the rest of the job's life.
            this._shouldIgnoreEvent = false;
            base.HandleBuildEventStartedForCurrentItem(progressTokenEventArgs);
        }

        protected override void SpawnChildJobIfNecessary(ProgressToken.ProgressTokenEventArgs progressTokenEventArgs)
        {
            // Progress events that arrive before this job's own build has started are dropped.
            if (this._shouldIgnoreEvent) { return; }
            base.SpawnChildJobIfNecessary(progressTokenEventArgs);
        }

        protected override void HandleJobFinishedEvent(ExtendedQualifiedName extendedQualifiedNameOfCurrentTaskId, NationalInstruments.Compiler.ProgressToken.TaskId currentTaskId)
        {
            if (this._shouldIgnoreEvent) { return; }

            // Only the back-end compile of a component counts as finishing; other tasks that
            // finish are ignored.
            if (IsExtendedQualifiedNameForComponent(extendedQualifiedNameOfCurrentTaskId) &&
                currentTaskId.TaskDescription == CompilerServiceHelper.BackEndCompileActivityName)
            {
                // It indicates that the compile for a component is finished, however this build may start child builds.
                // At this time there is no perfect method to determine whether the build will start corresponding child build.
                // Hence here we simply check whether the current id is original build id or not to determine whether mark the job finished or not.
                if(!IsEventForOriginalItem(extendedQualifiedNameOfCurrentTaskId))
                {
                    // It's a child build
                    this.MarkChildJobOnRootJobFinishedIfNecessary(extendedQualifiedNameOfCurrentTaskId);
                    // A child build's finish never changes this job's own state.
                    return;
                }

                // Only when the current one is a child job we mark it succeed directly here.
                if (!BuildQueueJobId.IsRootJob(this.BuildQueueJobId))
                {
                    this.MarkFinishOrCancel(false);
                }
            }
        }

        /// <summary>
        /// Starts true so that events are ignored until the started event for this job's own item
        /// arrives.
        /// </summary>
        private bool _shouldIgnoreEvent = true;
    }
}
