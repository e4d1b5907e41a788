using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Text;
using System.Globalization;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

#pragma warning disable 1591	// Until we go document all the members
namespace NationalInstruments.Compiler
{
	[DebuggerDisplay("CompilerService for {AssociatedEnvoy}")]
	public abstract partial class CompilerService : EnvoyService, IModelObserver, NationalInstruments.SourceModel.IDependencyTargetExportChanged, IUseComposition,
        IReferencedFileRefreshedObserver, IUserPriorityEnvoyService
	{
		private bool _attached;
		private AnyMocCompiler _anyMocCompiler;
		private TargetCompiler _targetCompiler;
		private bool _hasUnsavedSemanticChanges;
		private bool _completedInitialization;
		private CompilableEnvoyName _associatedEnvoyName;
		private ICompilableModel _compilableModel;
		private CompilerQualifiedDependencyManager _dependencyManager;
		private ComponentSymbolTableAggregationService _componentSymbolTableAggregationService;
		private static EagerCompileMode _eagerCompileMode = EagerCompileMode.UseProjectUserSetting;
        private SourceModel.Envoys.Project _project;
        private IExecutionService _executionService;
        private IDisposable _lockedSourceFileForSemanticAnalysis;
        private Invalidator _invalidator;
        private static readonly InvalidationMethods _invalidationMethods = new InvalidationMethods();
        private bool _inTriggerSemanticAnalysisAndCompileImmediately;
        private List<Action<bool>> _mocCompileRequests;
        private OverloadGroupsAreLoadingCompileDeferringOperationHandler _overloadGroupsAreLoadingCompileDeferringOperationHandler;
        private ISemanticCacheService _semanticCacheService;
        private ISemanticAnalysisScheduler _semanticAnalysisScheduler;

        protected abstract MocPlugin MocPlugin { get; }

		static CompilerService()
		{
			// The shared invalidation methods are set up once, before any instance is created.
			Invalidator.Initialize(_invalidationMethods);
		}

        #region Host property

        /// <inheritdoc />
        [Import]
		public ICompositionHost Host { get; set; }
        /// <summary>
        /// Service that manages activities that are scheduled to run after a predetermined time interval or at a predetermined time.
        /// </summary>
        public IScheduledActivityManager ScheduledActivityManager
        {
            get
            {
                return this.Host.GetSharedExportedValue<IScheduledActivityManager>();
            }
        }

        public IAnyMocCompiler AnyMocCompiler
        {
            get { return _anyMocCompiler; }
        }

        public TargetCompiler TargetCompiler
        {
            get { return _targetCompiler; }
        }

        protected IEnumerable<ILinkingMessageHandler> LinkingMessageHandlers
        {
            get
            {
                return LinkingValidityChecker.LinkingMessageHandlers;
            }
        }

        private bool HasCompletedInitialization
        {
            get
            {
                // Read under the compile properties lock so the flag is seen consistently across
                // threads.
                lock (_compilePropertiesLock)
                {
                    return _completedInitialization;
                }
            }
        }

        internal ICompilableModel CompilableModel
        {
            get
            {
                return _compilableModel;
            }
        }

        internal LinkingValidityChecker LinkingValidityChecker { get; private set; }
        #endregion

        #region Semantic analysis

        #region Persistent Dependency Cache

        internal IEnumerable<CompilerQualifiedDependency> EnumerateDependencies(CompileSpecification sourceIdentity, CompilePhase compilePhase)
		{
			return _dependencyManager.EnumerateDependencies(sourceIdentity, compilePhase);
        }


        #endregion
        #endregion

        internal bool HasPendingLinkingMessageUpdates(CompileSpecification compileSpecification, CompilePhase phase)
		{
			return LinkingValidityChecker.HasPendingResolvesOrLinkingCheck(compileSpecification, phase);
		}

		#region Utility Methods
		/// <summary>
		/// Gets the semantic revision ID of a dependency.
		/// </summary>
		/// <param name="name">The dependency whose revision ID is retrieved.</param>
		public Dfir.SemanticRevisionId GetCurrentSemanticRevisionId(DfirDependencyName name)
		{
			return GetCurrentSemanticRevisionId(name.ConvertToCompileSpecificationDuringMigration());
		}

		/// <summary>
		/// Gets the semantic revision ID of a sourcefile.
		/// </summary>
		/// <param name="item">The dependency whose revision ID is retrieved.</param>
		/// <returns>The current semantic revision ID of the sub graph</returns>
		public Dfir.SemanticRevisionId GetCurrentSemanticRevisionId(CompileSpecification item)
		{
			// Without a project the default revision id is returned and nothing is stored.
			if (_project == null)
			{
				return default(Dfir.SemanticRevisionId);
			}

			Dfir.SemanticRevisionId revisionId;
			if (PersistentDependenciesCache.TryGetRevisionId(item, out revisionId))
			{
				return revisionId;
			}

			// A spec with no cached revision is given the initial revision id and recorded, so
			// later calls return the same value.
			revisionId = Dfir.SemanticRevisionId.InitialValue;
			CompileSharedLookupTables.SetRevision(item, revisionId);
			return revisionId;
		}

        /// <summary>
        /// Asynchronously waits to update the linking validity for a given compile specification up to a given compile phase.
        /// </summary>
        /// <param name="phase">The phase to wait to update linking for.</param>
        /// <param name="item">The compile specification of the semantic analysis completed event to check for linking errors.</param>
        /// <returns>A task that completes when the resolved dependencies and linking have been updated up to the phase.</returns>
        public Task WaitForLinkingMessageUpdatesAsync(CompilePhase phase, CompileSpecification item)
        {
            return LinkingValidityChecker.WaitForLinkingMessageUpdatesAsync(phase, item);
        }

        internal IEnumerable<CompileSpecification> GetDependenciesThroughPhase(CompilePhase phase, CompileSpecification compileSpecification)
		{
			// An invalid service, or a spec not in the build spec hierarchy, gives an empty
			// sequence.
			if (!IsCompilerServiceInValidState)
			{
				return Enumerable.Empty<CompileSpecification>();
			}
			AllDependencies value;
			if (BuildSpecHierarchy.TryGetValue(compileSpecification, out value))
			{
				return value.ItemsThroughPhase(phase).SelectCompileSpecifications();
			}
			return Enumerable.Empty<CompileSpecification>();
		}

        public Dfir.SemanticRevisionId CurrentDefaultSemanticRevisionId
        {
            get { return GetCurrentSemanticRevisionId(DefaultCompileSpecification); }
        }

        protected internal bool IsCompilerServiceInValidState => AssociatedEnvoy != null &&
                                                                 !AssociatedEnvoy.IsDetachedOrDetaching() &&
                                                                 _targetCompiler != null && _project != null &&
                                                                 !_project.IsClosing;

        private bool IsCompilerServiceInValidStateAndModelLoaded => IsCompilerServiceInValidState && _compilableModel != null;

		private IMessageGroupScope MessageScope => AssociatedEnvoy.MessageScope;

		#endregion

		#region Semantic validity methods

		/// <summary>
		/// Returns a bucket of existence validity for each phase up to the phase on the surface that is set to false.
		/// </summary>
		/// <param name="compileSpecification">The compile specification.</param>
		/// <returns>The phase data structure describing existence validity through each phase.</returns>
		private PhaseBuckets<bool> GetIsValidAfterExistenceDependencyCheck(CompileSpecification compileSpecification)
		{
			PhaseBuckets<bool> value;
			if (!_isValidAfterExistenceDependencyCheck.TryGetValue(compileSpecification, out value))
			{
				// A missing entry starts as passing for every phase, so only an explicit false can
				// make the spec invalid.
				value = new PhaseBuckets<bool>(true, true, true);
				_isValidAfterExistenceDependencyCheck[compileSpecification] = value;
			}
			return value;
		}

		internal void SetIsValidAfterExistenceDependencyCheck(CompileSpecification compileSpecification, CompilePhase phase, bool isValid)
		{
			// Unlike the recursion and graph setters, this one has no valid-state guard and
			// records the value even while detaching.
			GetIsValidAfterExistenceDependencyCheck(compileSpecification)[phase] = isValid;
			UpdateModelIsValid(compileSpecification);
		}

        /// <summary>
        /// Returns a bucket of recursion validity for each phase up to the phase on the surface that is set to false.
        /// </summary>
        /// <param name="compileSpecification">The compile specification.</param>
        /// <returns>The phase data structure describing recursion validity through each phase.</returns>
        private PhaseBuckets<bool> GetIsValidAfterRecursionCheck(CompileSpecification compileSpecification)
		{
			PhaseBuckets<bool> value;
			if (!_isValidAfterRecursionCheck.TryGetValue(compileSpecification, out value))
			{
				value = new PhaseBuckets<bool>(true, true, true);
				_isValidAfterRecursionCheck[compileSpecification] = value;
			}
			return value;
		}

		internal void SetIsValidAfterRecursionCheck(CompileSpecification compileSpecification, CompilePhase phase, bool isValid)
		{
			// Ignored while detached or closing, so late results from a closing project do not
			// change validity or notify dependents.
			if (!IsCompilerServiceInValidState)
			{
				return;
			}
			GetIsValidAfterRecursionCheck(compileSpecification)[phase] = isValid;
			UpdateModelIsValid(compileSpecification);
		}

        /// <summary>
        /// Returns a value describing all validity for the given compile specification.
        /// </summary>
        /// <param name="compileSpecification">The compile specification.</param>
        /// <returns>The structure describing all validity through each phase.</returns>
        internal SemanticValidity GetIsValidAfterGraphErrorsCheck(CompileSpecification compileSpecification)
		{
            SemanticValidity value;
			if (!_isValidAfterGraphErrorsCheck.TryGetValue(compileSpecification, out value))
			{
                value = SemanticValidity.Valid;
				_isValidAfterGraphErrorsCheck[compileSpecification] = value;
			}
			return value;
		}

        internal void SetIsValidAfterGraphErrorsCheck(CompileSpecification compileSpecification, bool isValid)
        {
            this.SetIsValidAfterGraphErrorsCheck(compileSpecification, isValid ? SemanticValidity.Valid : SemanticValidity.Invalid);
        }

        internal void SetIsValidAfterGraphErrorsCheck(CompileSpecification compileSpecification, SemanticValidity isValid)
		{
			// A spec without a build spec is ignored, as is any call while the service is not in a
			// valid state.
			if (!IsCompilerServiceInValidState || compileSpecification.BuildSpec == null)
			{
				return;
			}

            _isValidAfterGraphErrorsCheck[compileSpecification] = isValid;
			UpdateModelIsValid(compileSpecification);
		}

		private void UpdateModelIsValid(CompileSpecification compileSpecification)
		{
            // Each getter creates a passing entry on first use, so a spec never checked before
            // counts as Valid for that check.
            var isValidAfterGraphErrorsCheck = GetIsValidAfterGraphErrorsCheck(compileSpecification);
            var isValidAfterExistenceDependencyCheck = GetIsValidAfterExistenceDependencyCheck(compileSpecification);
            var isValidAfterRecursionCheck = GetIsValidAfterRecursionCheck(compileSpecification);

            SemanticValidity semanticValidity;
            // UnableToLoad from the graph check wins over every other result, even when existence
            // and recursion checks fail too.
            if (isValidAfterGraphErrorsCheck == SemanticValidity.UnableToLoad)
            {
                semanticValidity = SemanticValidity.UnableToLoad;
            }
            else if (isValidAfterGraphErrorsCheck == SemanticValidity.Valid
                            && isValidAfterExistenceDependencyCheck.AllPhasesAreTrue()
                            && isValidAfterRecursionCheck.AllPhasesAreTrue())
            {
                semanticValidity = SemanticValidity.Valid;
            }
            else
            {
                semanticValidity = SemanticValidity.Invalid;
            }

            var setResult = SetIsSemanticallyValid(compileSpecification, semanticValidity);

            if (AssociatedEnvoy != null)
            {
                // Dependents are told only when the valid/invalid state actually changes or is
                // first set; repeating the same value sends nothing.
                if (setResult == SetSemanticValidityResult.SetForTheFirstTime || setResult == SetSemanticValidityResult.ValidInvalidToggle)
                {
                    var isValid = (semanticValidity == SemanticValidity.Valid);
                    LinkingValidityChecker.NotifyAllDependentSourcesOfLinkingChange(isValid, compileSpecification, CompilerServiceErrorMessages.ErrorInDependency);
                }
                else if (setResult == SetSemanticValidityResult.SetToUnableToLoad)
                {
                    LinkingValidityChecker.NotifyAllDependentSourcesOfLinkingChange(false, compileSpecification, CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency);
                }

                // The model does not need to be "revived" if it was already valid, thus we only
                // need to revive the model when the validity is "toggling" from Invalid to Valid.
                // PERF NOTE: This code must NEVER run if the validity is never set to Invalid.
                if (setResult == SetSemanticValidityResult.ValidInvalidToggle && semanticValidity == SemanticValidity.Valid)
                {
                    // Limited to the one spec that toggled, so other specs of the same envoy keep
                    // their compiled state.
                    _targetCompiler?.InvalidateSelfAndCallersOnSemanticChangeOnlyIfCompiledBroken(AssociatedEnvoy.GetCompilableEnvoyName(),
                        c =>
                            (c == compileSpecification)
                    );
                }
            }
		}

		/// <summary>
		/// Sets whether the model in a given spec is semantically valid with the given flag.
		/// </summary>
		/// <param name="compileSpecification">The compile specification to set the validity for.</param>
		/// <param name="isSemanticallyValid">Whether the model in a given spec is semantically valid.</param>
		private SetSemanticValidityResult SetIsSemanticallyValid(CompileSpecification compileSpecification, SemanticValidity isSemanticallyValid)
		{
			return DependenciesCache.SetIsSemanticallyValid(compileSpecification, isSemanticallyValid);
		}

		/// <summary>
		/// Returns whether the model in a given spec is semantically valid.
		/// </summary>
		public bool GetIsSemanticallyValid()
		{
			return GetIsSemanticallyValid(DefaultCompileSpecification);
		}

		/// <summary>
		/// Returns whether the model in a given spec is semantically valid.
		/// </summary>
		/// <param name="compileSpecification">The compile specification to check the validity for.</param>
		public bool GetIsSemanticallyValid(CompileSpecification compileSpecification)
		{
            var semanticValidity = GetIsSemanticallyValidDetailed(compileSpecification);
            // Unknown validity counts as not valid here; use the detailed form to tell unknown
            // from invalid.
            return semanticValidity.HasValue && semanticValidity.Value == SemanticValidity.Valid;
		}

		/// <summary>
		/// Returns the semantic validity of the model of a given spec.
		/// </summary>
		/// <param name="compileSpecification">The compile specification to check the validity for.</param>
		internal SemanticValidity? GetIsSemanticallyValidDetailed(CompileSpecification compileSpecification)
		{
			// A null answer means validity is not known yet; asking also requests semantic
			// analysis, so callers should expect a later completion event rather than an answer
			// now.
			var isSemanticallyValid = DependenciesCache.GetIsSemanticallyValid(compileSpecification);
            if (isSemanticallyValid.HasValue)
			{
				return new SemanticValidity?(isSemanticallyValid.Value);
			}
			AnyMocCompiler.RequestSemanticAnalysisIfNeeded(compileSpecification, null, null, "GetIsSemanticallyValidDetailed");
			return default(SemanticValidity?);
		}
		#endregion

		#region Semantic errors methods

		/// <summary>
		/// Gets a collection of all messages of error severity that are present in this item's dependency hierarchy.
		/// </summary>
		public IEnumerable<IMessage> GatherSemanticErrorsInHierarchy()
		{
			return GatherSemanticMessagesInHierarchy(m => m.Message.Severity == MessageSeverity.Error);
		}

		/// <summary>
		/// Gets a collection of all messages that pass a predicate to filter severity in this item's dependency hierarchy.
		/// </summary>
		/// <param name="messageSeverityPredicate">The predicate used to filter the severity of messages gathered on the semantic path.</param>
		public IEnumerable<IMessage> GatherSemanticMessagesInHierarchy(Func<MessageInfo, bool> messageSeverityPredicate)
		{
            // Entries are looked up by position with ElementAt, so each step walks the hierarchy
            // from the start.
            for (int index = 0; index < BuildSpecHierarchy.Count; index++)
			{
                var dependencies = BuildSpecHierarchy.ElementAt(index);
                // Each build spec source is resolved without auto-resolve; this yields messages of
                // every source in the hierarchy, not only this envoy.
                foreach (var messageInfo in AssociatedEnvoy.Project.Resolve(dependencies.Key.BuildSpec.BuildSpecSourceName, new ResolveOptions(AutoResolveModes.None)).First().MessageScope.AllMessages.Where(messageSeverityPredicate))
				{
					yield return messageInfo.Message;
				}
			}
			yield break;
		}

		/// <summary>
		/// Gets all error messages in this item's dependency hierarchy as a concatenated string.
		/// </summary>
		public string GetSemanticErrorsInHierarchyAsString()
		{
			return GetSemanticMessagesInHierarchyAsString(m => m.Message.Severity == MessageSeverity.Error);
		}

		/// <summary>
		/// Gets all messages in the dependency hierarchy that pass a predicate formattted as a concatenated string.
		/// </summary>
		/// <param name="messageSeverityPredicate">The predicate used to filter the severity of messages gathered on the semantic path.</param>
		public string GetSemanticMessagesInHierarchyAsString(Func<MessageInfo, bool> messageSeverityPredicate)
		{
			var sb = new StringBuilder();
			foreach (var message in GatherSemanticMessagesInHierarchy(messageSeverityPredicate))
			{
                // Messages reported by a non-envoy element are named by the envoy that references
                // that element.
                var envoy = message.ReportingElement as Envoy ?? message.ReportingElement.ElementServices.ReferencingEnvoy;
				// Each message becomes one indented line of the form "    name: text".
				sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "    {0}: {1}",
					envoy.MakeAbsoluteQualifiedName(),
					message.FormattedText));
			}
			return sb.ToString();
		}

        #endregion

        #region Compile control app component methods
        /// <summary>
        /// Static, so this mode is shared by every compiler service in the process.
        /// </summary>
        public static EagerCompileMode EagerCompileMode
		{
			get { return _eagerCompileMode; }
			set { _eagerCompileMode = value; }
		}

		public bool ShouldEagerCompile
		{
			get
			{
				var associatedEnvoy = AssociatedEnvoy;
				// Eager compile is off with no envoy, no target compiler, or when forced off
				// globally; otherwise the project setting decides.
				if (associatedEnvoy == null ||
					_targetCompiler == null || EagerCompileMode == EagerCompileMode.ForceDisableEagerCompile)
				{
					return false;
                }

                var project = associatedEnvoy.Project;
                return project != null && project.IsEagerCompileEnabled();
            }
		}

		public static bool DisableCompiledCodeCacheServiceDatabase { get; set; }

        public void ClearCompileCache()
		{
			if (_targetCompiler != null)
			{
				// The predicate matches every spec, so callers of all of this envoy's specs are
				// invalidated.
				_targetCompiler.InvalidateCallersOnSemanticChange(AssociatedEnvoy.GetCompilableEnvoyName(), spec =>
					true);
			}
		}

		#endregion
		/// <summary>
		/// Resolves the top-level built envoy for the specification.
		/// </summary>
		private Envoy ResolveBuildSpecSource(BuildSpec buildSpec)
		{
			return ResolveBuildSpecSource(buildSpec, _project);
		}

		/// <summary>
		/// Resolves the top-level built envoy for the specification.
		/// </summary>
		private static Envoy ResolveBuildSpecSource(BuildSpec buildSpec, SourceModel.Envoys.Project project)
		{
			// A null build spec or an empty source name resolves to no envoy.
			if (buildSpec == null || buildSpec.BuildSpecSourceName.IsEmpty)
			{
				return null;
			}

			return project.Resolve(buildSpec.BuildSpecSourceName, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault();
		}

		internal Element GetBuildSpecReferenceElement(BuildSpec buildSpec)
		{
			return GetBuildSpecSourceReferenceElement(buildSpec, _project);
		}

		internal static Element GetBuildSpecSourceReferenceElement(BuildSpec buildSpec, SourceModel.Envoys.Project project)
		{
			return GetBuildSpecSourceReferenceElement(ResolveBuildSpecSource(buildSpec, project));
		}

		protected void MarkAllCompileErrorsOutOfDate(CompileSpecification compileSpecification,
            bool invalidateCompilePhase)
		{
			if (!IsCompilerServiceInValidState)
			{
				return;
			}

			// The state is checked before and after taking the model read lock, since the envoy
			// can detach while waiting for the lock.
			using (AssociatedEnvoy.AcquireModelReadLock())
			{
				if (!IsCompilerServiceInValidState)
				{
					return;
				}

				// Update messages
				foreach (var messageAndIdentifier in MessageScope.AllMessages)
				{
					var message = messageAndIdentifier.Message as IFrontOrBackEndCompilerMessage;
					if (message == null)
					{
						continue;
					}

					if (compileSpecification != message.CompileSpecification)
					{
						continue;
					}

					// TargetCompile messages are kept current unless asked for; messages of every
					// other phase are always marked out of date.
					if (invalidateCompilePhase || message.Phase != CompilePhase.TargetCompile)
					{
						message.OutOfDate = true;
					}
				}
			}
		}

		internal void SetTargetCompileErrorsOutOfDate(CompileSpecification compileSpecification)
		{
			if (!IsCompilerServiceInValidState)
			{
				return;
			}
			using (AssociatedEnvoy.AcquireModelReadLock())
			{
				if (!IsCompilerServiceInValidState)
				{
					return;
				}
				foreach (var messageAndIdentifier in MessageScope.AllMessages)
				{
					var message = messageAndIdentifier.Message as IFrontOrBackEndCompilerMessage;
					if (message == null)
					{
						continue;
					}
					if (compileSpecification != message.CompileSpecification)
					{
						continue;
					}
					// Only TargetCompile messages are marked here, and the dependency list for
					// that phase is then invalidated after the lock is released.
					if (message.Phase == CompilePhase.TargetCompile)
					{
						message.OutOfDate = true;
					}
				}
			}
			InvalidateDependenciesList(compileSpecification, CompilePhase.TargetCompile);
		}

		internal void RemoveOutOfDateCompileErrors(CompileSpecification compileSpecification, CompilePhase compilePhase)
		{
			if (!IsCompilerServiceInValidState)
			{
				return;
			}
			using (AssociatedEnvoy.AcquireModelReadLock())
			{
				if (!IsCompilerServiceInValidState)
				{
					return;
				}
				this.MessageScope.AllMessages.ClearBy(message =>
				{
					var compilerMessage = message as IFrontOrBackEndCompilerMessage;
					// Linking messages are never removed here, even when out of date; only
					// compiler messages of this spec and phase are cleared.
					return compilerMessage != null
						   && !(compilerMessage is LinkingMessage)
						   && (compileSpecification == compilerMessage.CompileSpecification)
						   && compilerMessage.OutOfDate
						   && compilerMessage.Phase == compilePhase;
				});
			}
		}

		public bool HasErrors()
		{
			return HasMessages(MessageSeverity.Error);
		}

		public bool HasMessages(MessageSeverity minimumSeverity)
		{
			return HasMessages(minimumSeverity, DefaultCompileSpecification);
		}

		public bool HasMessages(MessageSeverity minimumSeverity, CompileSpecification compileSpecification)
		{
			return this.GetMessages(minimumSeverity, compileSpecification).Any();
		}

		public bool HasMessages(MessageSeverity minimumSeverity, CompileSpecification compileSpecification, Envoy buildSpecSourceEnvoy, CompilePhase latestPhase, bool upToDateOnly, bool includeLinkingMessages)
		{
			return this.GetMessages(minimumSeverity, compileSpecification,
				buildSpecSourceEnvoy, latestPhase, upToDateOnly, includeLinkingMessages).Any();
		}

		public IEnumerable<MessageInfo> GetMessages(
			MessageSeverity minimumSeverity, CompileSpecification compileSpecification)
		{
			var buildSpecSourceEnvoy = ResolveBuildSpecSource(compileSpecification.BuildSpec);
			// This overload includes out-of-date and linking messages from every phase through
			// TargetCompile.
			var upToDateOnly = false;
			var includeLinkingMessages = true;
			return GetMessages(minimumSeverity, compileSpecification,
				buildSpecSourceEnvoy, CompilePhase.TargetCompile, upToDateOnly, includeLinkingMessages);
		}

		internal IEnumerable<MessageInfo> GetMessages(
			MessageSeverity minimumSeverity, CompileSpecification compileSpecification,
			Envoy buildSpecSourceEnvoy,
			CompilePhase latestPhase, bool upToDateOnly, bool includeLinkingMessages)
		{
			// A source file reference with no loaded source file has no messages to report.
			if ((AssociatedEnvoy.IsSourceFileReference() && SourceFile == null)
				|| !IsCompilerServiceInValidState)
			{
				return Enumerable.Empty<MessageInfo>();
			}

			using (AssociatedEnvoy.AcquireModelReadLock())
			{
				if (!IsCompilerServiceInValidState)
				{
					return Enumerable.Empty<MessageInfo>();
				}

				var buildSpecSource = GetBuildSpecSourceReferenceElement(buildSpecSourceEnvoy);

				var allMessages = MessageScope.AllMessages;
				if (allMessages != null)
				{
					// The query is run while the read lock is held, and the caller gets a
					// snapshot of the matching messages.
					return allMessages.Where(
						m =>
							MessageSatisfiesCriteria(m.Message, minimumSeverity, compileSpecification, buildSpecSource, latestPhase, upToDateOnly, includeLinkingMessages)).ToList();
				}
			}
			return Enumerable.Empty<MessageInfo>();
		}

		private bool MessageSatisfiesCriteria(IMessage message,
			MessageSeverity minimumSeverity, CompileSpecification compileSpecification,
			Element buildSpecSource,
			CompilePhase latestPhase, bool upToDateOnly, bool includeLinkingMessages)
		{
			if (!includeLinkingMessages && message is LinkingMessage)
			{
				return false;
			}

			// Severity is compared by its order, so passing Error keeps only messages of Error
			// severity or above.
			if (message.Severity < minimumSeverity)
			{
				return false;
			}

			if (message.OutOfDate && upToDateOnly)
			{
				return false;
			}

			if (!MessageIsFromPhaseOrEarlier(message, latestPhase))
			{
				return false;
			}

			// Compared by reference, so only messages raised by this very build spec source
			// element are kept.
			if (!ReferenceEquals(message.OriginatingSource, buildSpecSource))
			{
				return false;
			}

			// Messages that are not compiler messages match any spec; compiler messages must name
			// this spec.
			var compilerMessage = message as FrontOrBackEndCompilerMessage;
			if (compilerMessage == null)
			{
				return true;
			}
			return compilerMessage.CompileSpecification == compileSpecification;
		}

		private static bool MessageIsFromPhaseOrEarlier(IMessage message, CompilePhase latestPhase)
		{
			var compilerMessage = message as IFrontOrBackEndCompilerMessage;
			if (compilerMessage == null)
			{
				// Messages without a phase always pass the phase filter.
				return true;
			}
			return compilerMessage.Phase <= latestPhase;
		}

		public static void LogErrorsForFailedCompile(Envoy topEnvoy, CompileSpecification compileSpecification)
		{
			using (topEnvoy.AcquireModelReadLock())
			{
				var scope = topEnvoy.GetFirstAncestorOfType<IQualifiedScope>();

				foreach (var dependency in ListDependencies(topEnvoy,
					compileSpecification).Concat(compileSpecification.ToEnumerable()))
				{
					var currentDependency = dependency;
					var dependencySourceFileRefernece = scope.Resolve(dependency.EnvoyName.QualifiedName, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault(
						envoy => currentDependency.EnvoyName.DoesEnvoyMatch(envoy));
					if (dependencySourceFileRefernece == null ||
						dependencySourceFileRefernece.ReferenceElement == null)
					{
						continue;
					}

					var dependencyCompileSpec = dependency;
					using (dependencySourceFileRefernece.ReferenceElement.AcquireModelReadLock())
					{
						foreach (var messageAndIdentifier in
							dependencySourceFileRefernece.MessageScope.AllMessages
								.Where(pair => pair.Message is FrontOrBackEndCompilerMessage &&
											   pair.Message.Severity == MessageSeverity.Error &&
											   ((FrontOrBackEndCompilerMessage)pair.Message).CompileSpecification == dependencyCompileSpec))
						{
						}
					}
				}
			}
		}

		private static IEnumerable<CompileSpecification> ListDependencies(Envoy sourceFileReference,
			CompileSpecification compileSpecification)
		{
			var compilerService = CompilerServiceHelper.GetCompilerService(sourceFileReference);
			if (compilerService != null && compilerService.TargetCompiler != null)
			{
				return compilerService.TargetCompiler.ReciteItemAndAllCompileDependencies(compileSpecification);
			}
			return Enumerable.Empty<CompileSpecification>();
		}

        #region Semantic analysis methods

		public bool GetIsSemanticAnalysisComplete()
		{
			return GetIsSemanticAnalysisComplete(DefaultCompileSpecification);
		}

		public bool GetIsSemanticAnalysisComplete(CompileSpecification compileSpecification)
		{
			// Throws when there is no target compiler, before the argument is checked.
			ThrowIfNoTargetCompiler();
			Verifier.Verify(compileSpecification != null, ExceptionGenerator.Argument, "compileSpecification");
			return IsPhaseComplete(compileSpecification, CompilePhase.SemanticAnalysis);
		}

        /// <summary>
		/// Determines whether the default design is compiled. A new revision instance may be obtained from each invocation.
		/// </summary>
		/// <param name="revision">Receives a compile revision.</param>
        /// <exception cref="InvalidOperationException">Thrown when this service is not present in the composition for the associated envoy. Also thrown when there is no source file present for this compiler service's component.</exception>
        public bool IsCompileComplete(out SemanticRevisionId revision)
		{
			return IsCompileComplete(DefaultCompileSpecification, out revision);
		}

		/// <summary>
		/// Determines whether the design with the given compile spec is compiled. A new revision instance may be obtained from each invocation.
		/// </summary>
		/// <param name="compileSpecification">The compile specification to inquire about.</param>
		/// <param name="revision">Receives a compile revision.</param>
        /// <exception cref="InvalidOperationException">Thrown when this service is not present in the composition for the associated envoy. Also thrown when there is no source file present for this compiler service's component.</exception>
        public bool IsCompileComplete(CompileSpecification compileSpecification, out SemanticRevisionId revision)
		{
			ThrowIfNoTargetCompiler();
			Verifier.Verify(compileSpecification != null, ExceptionGenerator.Argument, "compileSpecification");
			return TargetCompiler.IsCompileComplete(compileSpecification, out revision);
		}

		internal bool IsPhaseComplete(CompileSpecification compileSpecification, CompilePhase phase)
		{
			// Reads the phase bucket only; it does not start analysis when the phase is not
			// complete.
			return GetPhaseCompleteBucket(compileSpecification)[phase];
		}

        public event EventHandler<SemanticAnalysisCompletedEventArgs> SemanticAnalysisCompleted
		{
			add
			{
                //  Only untrusted analysis that is closest to the returned value should be considered ok to drop. Trusted analysis on the dependencies could rely on the dropped value.
                IEnumerable<CompileSpecification> semanticValidityThroughTrusted = Enumerable.Empty<CompileSpecification>();
			    if (this.AssociatedEnvoy != null)
			    {
			        using (SemanticCacheService.AcquireSemanticCacheWriteLock())
			        {
			            if (!IsCompilerServiceInValidState)
			            {
			                // A detached or closing service neither subscribes nor replays; the
			                // handler is silently dropped.
			                return;
			            }

			            semanticValidityThroughTrusted = SemanticCacheService.SemanticCache.GetAllTrustedEntries(this.AssociatedEnvoy.GetCompilableEnvoyName());
			            // The handler is added and the trusted entries are read under the same
			            // semantic cache write lock, so no completion can fire between the
			            // snapshot and the subscription and be missed by the new handler.
			            RealTrustedSemanticAnalysisCompleted += value;
			        }
			    }

			    // Replays past trusted completions to the new handler only, outside the lock, so
			    // it sees every spec already analysed without waiting for the next analysis; it
			    // runs on the caller's thread.
			    foreach (CompileSpecification cacheEntryCompileSpecification in semanticValidityThroughTrusted)
			    {
			        value(this, new SemanticAnalysisCompletedEventArgs(cacheEntryCompileSpecification));
			    }
			}
			remove
			{
				// Removal is not locked or state-checked, so a handler dropped by the add guard
				// can still be removed without error.
				RealTrustedSemanticAnalysisCompleted -= value;
			}
		}

	    private event EventHandler<SemanticAnalysisCompletedEventArgs> RealTrustedSemanticAnalysisCompleted;

		/// <summary>
		/// Allows derivations to perform additional work after compilation or semantic analysis completion. Always
		/// call the base class first in your implementation.
		/// </summary>
		/// <param name="args">Semantic analysis arguments.</param>
		protected virtual void OnSemanticAnalysisCompleted(SemanticAnalysisCompletedEventArgs args)
		{
		    if (IsCompilerServiceInValidState)
		    {
		        // Subscribers are not raised once the envoy is detaching or the project is
		        // closing, even for analysis that has just finished.
		        RealTrustedSemanticAnalysisCompleted?.Invoke(this, args);
		    }
		}

		private void SetPhaseComplete(bool value, CompileSpecification compileSpecification, CompilePhase phase)
		{
			if (!IsCompilerServiceInValidState)
			{
				return;
			}

            // The bucket is updated before the per-phase work, so the handlers below see the new
            // value.
            var compileCompleteBucket = GetPhaseCompleteBucket(compileSpecification);
			compileCompleteBucket[phase] = value;
			switch (phase)
			{
				case CompilePhase.SemanticAnalysis:
					if (value)
					{
						// Checked again because the service can become invalid between the outer
						// check and this point.
						if (!IsCompilerServiceInValidState)
						{
							return;
						}

						// Out-of-date semantic analysis errors are cleared only after the phase is
						// marked complete, so new errors from this run are already in place.
						UpdateSemanticAnalysisIsNotCompleteMessagesAfterUntrustedSemanticAnalysis(compileSpecification);
						RemoveOutOfDateCompileErrors(compileSpecification, CompilePhase.SemanticAnalysis);
					}
					else
					{
                        // The IsFrontEndCompileComplete property is templated for both use from the application
                        // thread (where it can be considered a dependency property of a command) and the worker
                        // thread.  When it's set from the worker thread, it's important to manually request 
                        // requerying its value on the application thread, since commands that depend on it
                        // will not be requeried otherwise (it does not block the worker thread, because it is
                        // the same lock!) when reset.  Since the specifics of when it is reset are not defined, 
                        // (anywhere from true -> false to false -> true -> false -> true and so on), be safe 
                        // anytime it's set.
						CommandExtensions.InvalidateRequerySuggested();
                        // Semantic analysis being not complete means the target DFIR built from it
                        // is stale, so that phase is reset with it.
                        compileCompleteBucket[CompilePhase.ToTargetDfir] = false;
					}
					break;
				case CompilePhase.ToTargetDfir:
					if (value)
					{
						RemoveOutOfDateCompileErrors(compileSpecification, CompilePhase.ToTargetDfir);
					}
					break;
			}
            
            // Completion of any phase but TargetCompile saves semantic validity to the persistent
            // cache; resetting a phase never does.
            if (value && phase != CompilePhase.TargetCompile)
            {
                PersistentCacheHelpers.GetInternalPersistentCache(_project).TrySaveSemanticValidity(compileSpecification);
            }
		}
		#endregion
	}
}
