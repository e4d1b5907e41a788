/*
 * Runs a build of one component definition and turns its progress token's events into stage,
 * message and completion events. StartBuild checks, under the envoy's read lock, that the active
 * subtype can be built through this API. PrepareForBuild then swaps in a fresh progress token,
 * cancellation source and per-build collections under _lock, and the subtype's Build is called
 * with them. HandleProgressedEvent reports each new stage once, gathers messages when the back-end
 * compile task finishes, and raises BuildCompleted on cancel or completion. Only one unfinished
 * build is allowed per monitor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
	/// <summary>
	/// Provides successive access to a component build's progress.
	/// </summary>
	public sealed class BuildMonitor
	{
		/// <summary>Occurs when the build stage has changed. </summary>
		public event EventHandler<BuildStageChangedEventArgs>? BuildStageChanged;

		/// <summary>Occurs when the build messages are reported. </summary>
		public event EventHandler<BuildMessagesReportedEventArgs>? BuildMessagesReported;

		/// <summary>Occurs after the build is completed. </summary>
		public event EventHandler<BuildCompletedEventArgs>? BuildCompleted;

		/// <summary>
		/// Fixed for the monitor's lifetime; every build, lock and message lookup goes through this
		/// envoy or its project.
		/// </summary>
		private readonly Envoy _componentDefinitionEnvoy;
		/// <summary>
		/// Guards the per-build fields below, which are used both by StartBuild and Cancel and by
		/// the progress event handlers.
		/// </summary>
		private readonly object _lock = new object();

		/// <summary>
		/// Null until the first build; afterwards it holds the latest build's token, kept after
		/// completion so the next build can check and unsubscribe it.
		/// </summary>
		private ProgressToken? _progressToken;
		private CancellationTokenSource<CompileCancellationToken>? _cancellationTokenSource;
		/// <summary>
		/// The three collections are replaced with new empty ones at the start of every build. The
		/// handlers dereference them with ! because the handler is subscribed in the same locked
		/// step that sets them.
		/// </summary>
		private List<BuildStage>? _buildStages;
		private List<BuildMessage>? _buildMessages;
		/// <summary>
		/// Envoys whose messages were already gathered in this build, so a referenced item reached
		/// several times contributes its messages once.
		/// </summary>
		private HashSet<Envoy>? _visitedEnvoys;

		/// <summary>
		/// A message indication if a build is already in progress.
		/// </summary>
		public static readonly string BuildInProgress = "A build is already in progress.";

		/// <summary>
		/// A message indicating that the component type is not supported
		/// </summary>
		public static readonly string NotSupported = "This type of component is not supported.";

		private BuildMonitor(Envoy componentDefinitionEnvoy)
		{
			_componentDefinitionEnvoy = componentDefinitionEnvoy;
		}

		/// <summary>
		/// Creates a <see cref="BuildMonitor"/> object.
		/// </summary>
		/// <param name="componentDefinitionEnvoy">The envoy of the component definition to be built.</param>
		/// <returns>Created BuildMonitor object</returns>
		public static BuildMonitor CreateBuildMonitor(Envoy componentDefinitionEnvoy)
		{
			// The read lock is held only while the monitor is constructed; the monitor does not
			// keep it.
			using (componentDefinitionEnvoy.AcquireModelReadLock())
			{
				return new BuildMonitor(componentDefinitionEnvoy);
			}
		}

		/// <summary>
		/// Creates a <see cref="BuildMonitor"/> object.
		/// </summary>
		/// <param name="project">Project, where the component definition is located.</param>
		/// <param name="componentDefinitionQualifiedName">The qualified name of the component definition that should be built.</param>
		/// <returns>A new BuildMonitor object</returns>
		public static BuildMonitor CreateBuildMonitor(Project project, QualifiedName componentDefinitionQualifiedName)
		{
			using (project.AcquireModelReadLock())
			{
				// First() throws if the name resolves to nothing; if it resolves to several
				// envoys, the first one is built.
				return new BuildMonitor(project.Resolve(componentDefinitionQualifiedName).First());
			}
		}

		/// <summary>
		/// Starts the build of the component.
		/// </summary>
		/// <exception cref="InvalidOperationException">A build is in progress (BuildInProgress) or the component does not support the build (NotSupported).</exception>
		public void StartBuild()
		{
			IBuildableComponentSubtype buildableComponentSubtype;
			ComponentConfigurationReference activeComponentConfiguration;
			using (_componentDefinitionEnvoy.AcquireModelReadLock())
			{
				// The subtype and owning configuration reference are captured under the read lock,
				// so Build itself runs after the lock is released.
				IComponentSubtype componentSubtype = _componentDefinitionEnvoy.GetActiveComponentConfiguration().ComponentSubtype;
				if (componentSubtype is not IBuildableComponentSubtype)
				{
					throw new InvalidOperationException(NotSupported);
				}

				buildableComponentSubtype = (IBuildableComponentSubtype)componentSubtype;

				// A buildable subtype can still opt out of this monitor and gets the same
				// NotSupported error.
				if (!buildableComponentSubtype.SupportsBuildMonitorApi)
				{
					throw new InvalidOperationException(NotSupported);
				}

				activeComponentConfiguration = _componentDefinitionEnvoy.GetOwningComponentConfigurationReference();
			}

			// Runs after the subtype checks, so an unsupported component leaves the previous
			// build's token and collections in place.
			PrepareForBuild(out ProgressToken progressToken, out CancellationTokenSource<CompileCancellationToken> cancellationTokenSource);

			// Progress from this build reaches HandleProgressedEvent through the subscription made
			// in PrepareForBuild.
			buildableComponentSubtype.Build(activeComponentConfiguration, cancellationTokenSource.Token, progressToken);
		}

		/// <summary>
		/// Cancels the current build, if build is happening.
		/// </summary>
		public void Cancel()
		{
			lock (_lock)
			{
				// Does nothing before the first build; after a build ends, it still signals that
				// build's source, which stays in the field.
				_cancellationTokenSource?.Cancel();
			}
		}

		private void OnBuildStageChanged(BuildStageChangedEventArgs e) =>
			BuildStageChanged?.Invoke(this, e);

		private void OnBuildMessagesReported(BuildMessagesReportedEventArgs e) =>
			BuildMessagesReported?.Invoke(this, e);

		private void OnBuildCompleted(BuildCompletedEventArgs e) =>
			BuildCompleted?.Invoke(this, e);

		/// <summary>
		/// Either throws BuildInProgress or resets every per-build field and hands out the new
		/// token and source, all under one lock, so two concurrent calls cannot both start a build.
		/// </summary>
		private void PrepareForBuild(out ProgressToken progressToken, out CancellationTokenSource<CompileCancellationToken> cancellationTokenSource)
		{
			lock (_lock)
			{
				if (_progressToken is not null)
				{
					bool isCanceledOrFinished = _progressToken.IsCanceledOrFinished;
					// A token that is neither canceled nor finished means the previous build is
					// still running.
					if (!isCanceledOrFinished && _cancellationTokenSource is not null)
					{
						throw new InvalidOperationException(BuildInProgress);
					}

					// Unsubscribing the old token keeps late events from the previous build out of
					// the new collections.
					_progressToken.Progressed -= HandleProgressedEvent;
				}

				_progressToken = new ProgressToken();
				_progressToken.Progressed += HandleProgressedEvent;
				_cancellationTokenSource = CompileCancellationToken.CreateNewSource();
				_buildStages = new List<BuildStage>();
				_buildMessages = new List<BuildMessage>();
				_visitedEnvoys = new HashSet<Envoy>();

				progressToken = _progressToken;
				cancellationTokenSource = _cancellationTokenSource;
			}
		}

		private void HandleProgressedEvent(object sender, EventArgs e)
		{
			// Event arguments of any other type are ignored.
			if (e is not ProgressToken.ProgressTokenEventArgs args)
			{
				return;
			}

			ProgressToken.TaskId taskId = args.TaskId;
			switch (args.ProgressType)
			{
				case ProgressToken.ProgressType.TaskDescriptionChanged:
				{
					// Only stage names seen for the first time in this build raise
					// BuildStageChanged.
					if (IsBuildStageChanged(taskId, out string newBuildStageName))
					{
						OnBuildStageChanged(new BuildStageChangedEventArgs(new BuildStage(newBuildStageName)));
					}

					break;
				}

				case ProgressToken.ProgressType.Finished:
				{
					// Messages are gathered only when the back-end compile task finishes; other
					// finished tasks are ignored.
					if (taskId.TaskDescription == CompilerServiceHelper.BackEndCompileActivityName)
					{
						CollectBuildMessages(taskId);
					}

					break;
				}

				case ProgressToken.ProgressType.Canceled:
				{
					// Unsubscribing before reporting stops any later events from this token from
					// being handled.
					UnregisterProgressToken();
					// A canceled build reports no messages, even if some were already collected.
					OnBuildCompleted(new BuildCompletedEventArgs(BuildStatus.Canceled, Enumerable.Empty<BuildMessage>()));
					break;
				}

				case ProgressToken.ProgressType.Complete:
				{
					UnregisterProgressToken();
					BuildStatus status = ParseStatusOnBuildCompleted();
					List<BuildMessage> buildMessages;
					lock (_lock)
					{
						// The live list goes to the event rather than a copy; a later build
						// replaces the field instead of clearing this list.
						buildMessages = _buildMessages!;
					}

					BuildCompletedEventArgs completedEventArgs = new BuildCompletedEventArgs(status, buildMessages);
					OnBuildCompleted(completedEventArgs);
					break;
				}
			}
		}

		private void UnregisterProgressToken()
		{
			lock (_lock)
			{
				if (_progressToken is not null)
				{
					_progressToken.Progressed -= HandleProgressedEvent;
				}
			}
		}

		/// <summary>
		/// Resolves the finished task's name to an envoy; linked messages are followed only when
		/// that envoy is the component definition itself.
		/// </summary>
		private void CollectBuildMessages(ProgressToken.TaskId taskId)
		{
			QualifiedNameForTaskItem qualifiedNameForTaskItem = taskId.QualifiedNameForTaskItem;
			QualifiedName name = qualifiedNameForTaskItem.Name;
			Envoy envoy;

			bool includeLinkingMessages;
			using (_componentDefinitionEnvoy.AcquireModelReadLock())
			{
				envoy = _componentDefinitionEnvoy.Project.Resolve(name).First();
				includeLinkingMessages = envoy == _componentDefinitionEnvoy;
			}

			List<BuildMessage> buildMessages = CollectBuildMessagesCore(envoy, includeLinkingMessages);

			// An empty result raises no event.
			if (buildMessages.Any())
			{
				lock (_lock)
				{
					_buildMessages!.AddRange(buildMessages);
				}

				BuildMessagesReportedEventArgs buildMessagesReportedEventArgs = new BuildMessagesReportedEventArgs(buildMessages);
				OnBuildMessagesReported(buildMessagesReportedEventArgs);
			}
		}

		/// <summary>
		/// Recursive, but only one level deep, because the inner call passes false for
		/// includeLinkingMessages.
		/// </summary>
		private List<BuildMessage> CollectBuildMessagesCore(Envoy envoy, bool includeLinkingMessages)
		{
			var buildMessages = new List<BuildMessage>();

			// The component definition is never recorded as visited, so its messages are gathered
			// each time its back-end task finishes, while other envoys are gathered at most once
			// per build.
			bool isItemVisited = true;
			if (envoy != _componentDefinitionEnvoy)
			{
				lock (_lock)
				{
					isItemVisited = _visitedEnvoys!.Add(envoy);
				}
			}

			if (isItemVisited)
			{
				// Messages with severity None are skipped.
				Func<IMessage, bool> whereClause = message => message.Severity != MessageSeverity.None;

				IEnumerable<MessageInfo> messageInfos;
				QualifiedName qualifiedName;

				using (envoy.AcquireModelReadLock())
				{
					// The query is materialized while the read lock is held and is enumerated
					// below.
					messageInfos = envoy.MessageScope.AllMessages.Where(messageInfo => whereClause(messageInfo.Message)).ToList();
					qualifiedName = envoy.MakeAbsoluteQualifiedName();
				}

				foreach (MessageInfo messageInfo in messageInfos)
				{
					buildMessages.Add(new BuildMessage(qualifiedName, messageInfo.Message));

					// For example, if the definition has a message reported by envoy B, B's own
					// messages follow under B's name, unless B was already gathered in this build.
					if (includeLinkingMessages && messageInfo.Message.ReportingElement is Envoy referencedEnvoy && referencedEnvoy != envoy)
					{
						buildMessages.AddRange(CollectBuildMessagesCore(referencedEnvoy, false));
					}
				}
			}

			return buildMessages;
		}

		/// <summary>
		/// A description made of the stage prefix followed by X names stage X; descriptions without
		/// the prefix are not stages.
		/// </summary>
		private bool IsBuildStageChanged(ProgressToken.TaskId taskId, out string newBuildStageName)
		{
			newBuildStageName = string.Empty;
			if (!taskId.TaskDescription.StartsWith(BuildStageConstants.BuildStagePrefix, StringComparison.Ordinal))
			{
				return false;
			}

			string stageName = taskId.TaskDescription.Substring(BuildStageConstants.BuildStagePrefix.Length);

			lock (_lock)
			{
				// A repeated stage name returns false, so each stage is reported once per build.
				if (_buildStages!.Any(stage => stage.Name == stageName))
				{
					return false;
				}

				_buildStages!.Add(new BuildStage(stageName));
			}

			newBuildStageName = stageName;
			return true;
		}

		/// <summary>
		/// Errors take precedence: any Error message means Failed. Otherwise, a build that reported
		/// no stage counts as UpToDate, and one that reported stages counts as Succeeded.
		/// </summary>
		private BuildStatus ParseStatusOnBuildCompleted()
		{
			lock (_lock)
			{
				if (_buildMessages!.Any(item => item.Message.Severity == MessageSeverity.Error))
				{
					return BuildStatus.Failed;
				}

				if (_buildStages!.IsEmpty())
				{
					return BuildStatus.UpToDate;
				}
			}

			return BuildStatus.Succeeded;
		}
	}
}
