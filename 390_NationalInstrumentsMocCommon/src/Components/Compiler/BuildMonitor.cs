using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Object that runs the compile on a component and tracks the progress with events.
    /// </summary>
    public sealed class BuildMonitor
    {
        /// <summary>
        /// Every build-scoped field below is replaced together under _lock by PrepareForBuild, so a
        /// new build never sees stages, messages or visited envoys left over from the previous one.
        /// </summary>
        private readonly Envoy _componentDefinitionEnvoy;
        private readonly object _lock = new object ();
        private ProgressToken _progressToken;
        private CancellationTokenSource<CompileCancellationToken> _cancellationTokenSource;
        private List<BuildStage> _buildStages;
        private List<BuildMessage> _buildMessages;
        private List<BuildMessage> _buildMessagesFromTopLevelComponent;
        /// <summary>
        /// Envoys whose messages were already reported during this build; keeps a dependency
        /// reached from several top-level messages from being reported twice.
        /// </summary>
        private HashSet<Envoy> _visitedEnvoys;

        /// <summary>
        /// Result message on trying to change properties on a monitor during build.
        /// </summary>
        public static readonly string BuildInProgress = "A build is already in progress.";

        /// <summary>
        /// Result message on trying to build a component whose type does not support the build monitor.
        /// </summary>
        public static readonly string NotSupported = "This type of component is not supported.";

        /// <summary>
        /// Notification that the build reached new build stage
        /// </summary>
        /// <remarks>
        /// Event fires on a non-deterministic background thread.
        /// </remarks>
        public event EventHandler<BuildStageChangedEventArgs> BuildStageChanged;

        /// <summary>
        /// Notification that some messages were reported during a build.
        /// </summary>
        /// <remarks>
        /// Event fires on a non-deterministic background thread.
        /// </remarks>
        public event EventHandler<BuildMessagesReportedEventArgs> BuildMessagesReported;

        /// <summary>
        /// Notification that the build reached a completed state.
        /// </summary>
        /// <remarks>
        /// Event fires on a non-deterministic background thread.
        /// </remarks>
        public event EventHandler<BuildCompletedEventArgs> BuildCompleted;

        private BuildMonitor(Envoy componentDefinitionEnvoy)
        {
            _componentDefinitionEnvoy = componentDefinitionEnvoy;
        }

        /// <summary>
        /// Creates a monitor that can observe the compile for a Component Definition.
        /// </summary>
        /// <param name="componentDefinitionEnvoy"> The Definition envoy that defines the Component.</param>
        /// <returns>
        /// A new monitor tha can observe the progress of a Component Definition.
        /// </returns>
        public static BuildMonitor CreateBuildMonitor(Envoy componentDefinitionEnvoy)
        {
            // The read lock is taken only while the monitor is constructed; nothing is read from
            // the envoy here, so the build itself is not held under this lock.
            using (componentDefinitionEnvoy.AcquireModelReadLock())
            {
                return new BuildMonitor(componentDefinitionEnvoy);
            }
        }

        /// <summary>
        /// Creates a monitor that can observe the compile for a Component Definition.
        /// </summary>
        /// <param name="project">The project containing the component definition.</param>
        /// <param name="componentDefinitionQualifiedName">
        /// The qualified name of the component's definition.
        /// </param>
        /// <returns>
        /// A new monitor tha can observe the progress of a Component Definition.
        /// </returns>
        public static BuildMonitor CreateBuildMonitor(Project project, QualifiedName componentDefinitionQualifiedName)
        {
            using (project.AcquireModelReadLock())
            {
                // First() throws when the qualified name resolves to nothing, so an unknown name
                // fails here instead of producing a monitor with no envoy.
                return new BuildMonitor(project.Resolve(componentDefinitionQualifiedName).First());
            }
        }

        /// <summary>
        /// Starts build without reporting events.
        /// </summary>
        public void StartBuild()
        {
            IBuildableComponentSubtype buildableComponentSubtype;
            ComponentConfigurationReference componentConfigurationReference;
            using (_componentDefinitionEnvoy.AcquireModelReadLock())
            {
                var componentSubtype = ComponentEnvoyExtensions.GetActiveComponentConfiguration(_componentDefinitionEnvoy).ComponentSubtype;
                if (!(componentSubtype is IBuildableComponentSubtype))
                {
                    throw new InvalidOperationException(NotSupported);
                }

                buildableComponentSubtype = (IBuildableComponentSubtype)componentSubtype;

                if (!buildableComponentSubtype.SupportsBuildMonitorApi)
                {
                    throw new InvalidOperationException(NotSupported);
                }

                componentConfigurationReference = ComponentEnvoyExtensions.GetOwningComponentConfigurationReference(_componentDefinitionEnvoy);
            }

            // Runs after the subtype checks, so an unsupported component leaves the previous
            // build's state in place. If a build is already running this throws BuildInProgress,
            // and the fresh token and collections are in place before BuildAsync can report progress.
            PrepareForBuild(out var progressToken, out var cancellationTokenSource);

            // The task is not awaited, so StartBuild returns at once; results arrive only through
            // the events raised from HandleProgressedEvent.
            AsyncHelpers.IgnoreAwait(
                buildableComponentSubtype.BuildAsync(componentConfigurationReference, cancellationTokenSource.Token, progressToken), "StartBuild");
        }

        /// <summary>
        /// Cancels build.
        /// </summary>
        public void Cancel()
        {
            lock (_lock)
            {
                // Null before the first StartBuild, in which case Cancel does nothing.
                _cancellationTokenSource?.Cancel();
            }
        }

        private void OnBuildStageChanged(BuildStageChangedEventArgs e)
        {
            BuildStageChanged?.Invoke(this, e);
        }

        private void OnBuildMessagesReported(BuildMessagesReportedEventArgs e)
        {
            BuildMessagesReported?.Invoke(this, e);
        }

        private void OnBuildCompleted(BuildCompletedEventArgs e)
        {
            BuildCompleted?.Invoke(this, e);
        }

        private void PrepareForBuild(out ProgressToken progressToken, out CancellationTokenSource<CompileCancellationToken> cancellationTokenSource)
        {
            lock (_lock)
            {
                // Check build in progress when calling this method after build been started
                if (_progressToken != null)
                {
                    // A previous token that is canceled or finished does not block a new build;
                    // its handler is detached so late progress from the old build cannot raise
                    // events on this monitor.
                    if (!_progressToken.IsCanceledOrFinished && _cancellationTokenSource != null)
                    {
                        throw new InvalidOperationException(BuildInProgress);
                    }

                    _progressToken.Progressed -= HandleProgressedEvent;
                }

                _progressToken = new ProgressToken(nameof(PrepareForBuild));
                _progressToken.Progressed += HandleProgressedEvent;

                _cancellationTokenSource = CompileCancellationToken.CreateNewSource();
                _buildStages = new List<BuildStage>();
                _buildMessages = new List<BuildMessage>();
                _buildMessagesFromTopLevelComponent = new List<BuildMessage>();
                _visitedEnvoys = new HashSet<Envoy>();

                progressToken = _progressToken;
                cancellationTokenSource = _cancellationTokenSource;
            }
        }

        /// <summary>
        /// Runs on whatever thread reports progress, so every access to the shared collections goes
        /// through _lock, while events are raised outside it.
        /// </summary>
        private void HandleProgressedEvent(object sender, ProgressTokenEventArgs progressTokenEventArgs)
        {
            var taskId = progressTokenEventArgs.TaskId;
            var progressType = progressTokenEventArgs.ProgressType;
            switch (progressType)
            {
                case ProgressType.Started:
                    if (IsBuildStageChanged(taskId, out string newBuildStageName))
                    {
                        OnBuildStageChanged(new BuildStageChangedEventArgs(new BuildStage(newBuildStageName)));
                    }
                    break;
                // Messages are gathered per finished back-end compile task, so
                // BuildMessagesReported can fire many times before BuildCompleted.
                case ProgressType.Finished:
                    // Only the compile activity has messages for now
                    if (taskId.TaskDescription == CompilerServiceHelper.BackEndCompileActivityName)
                    {
                        CollectBuildMessages(taskId);
                    }
                    break;
                case ProgressType.Canceled:
                    UnregisterProgressToken();
                    OnBuildCompleted(new BuildCompletedEventArgs(BuildStatus.Canceled, Enumerable.Empty<BuildMessage>()));
                    break;
                // Detach first so no further progress from this token is handled after the
                // completed event is raised.
                case ProgressType.Completed:
                    UnregisterProgressToken();
                    var status = ParseStatusOnBuildCompleted();
                    List<BuildMessage> union;
                    lock (_lock)
                    {
                        // The list itself is handed to the event args, not a copy.
                        union = _buildMessages;
                    }
                    var buildCompletedEventArgs = new BuildCompletedEventArgs(status, union);
                    OnBuildCompleted(buildCompletedEventArgs);
                    break;
            }
        }

        private void UnregisterProgressToken()
        {
            lock (_lock)
            {
                if (_progressToken != null)
                {
                    _progressToken.Progressed -= HandleProgressedEvent;
                }
            }
        }

        private void CollectBuildMessages(ProgressTaskId taskId)
        {
            // The finished task names the definition it compiled; resolving it lets messages be
            // tied to that definition and tells whether it is the monitored component.
            var qualifiedName = taskId.CompilableDefinitionNameForTaskItem.SourceName;
            Envoy componentDefinition;
            bool isTopLevelComponent;
            using (_componentDefinitionEnvoy.AcquireModelReadLock())
            {
                componentDefinition = _componentDefinitionEnvoy.Project.Resolve(qualifiedName).First();
                // Only messages from the monitored component decide Failed in
                // ParseStatusOnBuildCompleted.
                isTopLevelComponent = componentDefinition == _componentDefinitionEnvoy;
            }

            var buildMessages = CollectBuildMessagesCore(componentDefinition, isTopLevelComponent);
            // No event is raised for a task that produced no messages.
            if (buildMessages.Any())
            {
                lock (_lock)
                {
                    _buildMessages.AddRange(buildMessages);
                    if (isTopLevelComponent)
                    {
                        _buildMessagesFromTopLevelComponent.AddRange(buildMessages);
                    }
                }
                var eventArgs = new BuildMessagesReportedEventArgs(buildMessages);
                OnBuildMessagesReported(eventArgs);
            }
        }

        private List<BuildMessage> CollectBuildMessagesCore(Envoy envoy, bool includeLinkingMessages)
        {
            var buildMessages = new List<BuildMessage>();

            var firstTime = true;
            // The monitored component is never marked visited, so its messages are collected every
            // time one of its compile tasks finishes.
            if (envoy != _componentDefinitionEnvoy)
            {
                lock (_lock)
                {
                    firstTime = _visitedEnvoys.Add(envoy);
                }
            }

            if (firstTime)
            {
                Func<IMessage, bool> whereClause = x => x.Severity != MessageSeverity.Debug;
                IEnumerable<MessageInfo> allMessages;
                QualifiedName qualifiedName;
                using (envoy.AcquireModelReadLock())
                {
                    // Debug-severity messages are dropped. The query is materialized while the
                    // read lock is held and is enumerated in the loop below.
                    allMessages = envoy.MessageScope.AllMessages.Where(messageInfo => whereClause(messageInfo.Message)).ToList();
                    qualifiedName = envoy.MakeAbsoluteQualifiedName();
                }

                foreach (var message in allMessages)
                {
                    buildMessages.Add(new BuildMessage(qualifiedName, message.Message));
                    if (includeLinkingMessages)
                    {
                        // Follows messages reported by other envoys one level deep only: the
                        // recursive call passes false, so their own linked envoys are not
                        // followed.
                        if (message.Message.ReportingElement is Envoy reportingEnvoy && reportingEnvoy != envoy)
                        {
                            buildMessages.AddRange(CollectBuildMessagesCore(reportingEnvoy, false));
                        }
                    }
                }
            }

            return buildMessages;
        }

        private bool IsBuildStageChanged(ProgressTaskId taskId, out string newBuildStageName)
        {
            newBuildStageName = string.Empty;
            // Only task descriptions with the build stage prefix count as stages; for example,
            // prefix plus "Compile" yields stage "Compile".
            if (!taskId.TaskDescription.StartsWith(BuildStageConstants.BuildStagePrefix, StringComparison.Ordinal))
            {
                return false;
            }

            var stageName = taskId.TaskDescription.Substring(BuildStageConstants.BuildStagePrefix.Length);
            lock (_lock)
            {
                // A stage started again in the same build is reported only once.
                if (_buildStages.Any(stage => stage.Name == stageName))
                {
                    // build stage is already reported
                    return false;
                }
                _buildStages.Add(new BuildStage(stageName));
            }

            newBuildStageName = stageName;
            return true;
        }

        private BuildStatus ParseStatusOnBuildCompleted()
        {
            lock (_lock)
            {
                // Errors win over everything else. With no errors and no stage ever started,
                // nothing was rebuilt, so the status is UpToDate.
                if (_buildMessagesFromTopLevelComponent.Any(item => item.Message.Severity == MessageSeverity.Error))
                {
                    return BuildStatus.Failed;
                }
                if (_buildStages.IsEmpty())
                {
                    return BuildStatus.UpToDate;
                }
            }
            return BuildStatus.Succeeded;
        }
    }
}
