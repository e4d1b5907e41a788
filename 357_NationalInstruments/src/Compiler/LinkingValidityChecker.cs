using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Runtime.InteropServices;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Checks that all compile dependencies are validly linked together.
    /// </summary>
    internal sealed class LinkingValidityChecker
    {
        #region Constructor

        /// <summary>
        /// Constructs a new instance of <see cref="LinkingValidityChecker"/>.
        /// </summary>
        public LinkingValidityChecker(
            CompilerService compilerService,
            IQualifiedScope dependencyResolutionScope,
            CompilerQualifiedDependencyManager dependencyManager)
        {
            _dependencyManager = dependencyManager;
            _compilerService = compilerService;
            PendingResolveManager = new PendingResolveManager(_compilerService, this);
            _dependencyResolutionScope = dependencyResolutionScope;
        }

        #endregion

        #region Fields

        private readonly IQualifiedScope _dependencyResolutionScope;
        private readonly CompilerService _compilerService;
        private readonly PendingLinkingValidityChecks _pendingLinkingValidityChecks = new();
        private bool _deferringLinkingChecksForAtomicAction;
        private bool _deferringLinkingChecksForProjectBatch;
        private readonly CompilerQualifiedDependencyManager _dependencyManager;
        private bool _compilerQualifiedDependencyUpdateIsInProgress;
        #endregion

        #region Properties

        /// <summary>
        /// This PendingResolveManager is now the shared property that both LinkingValidityChecker and
        /// ProjectPendingChangeApplicationDiscoveryAndApply can use to manage pending resolves through a single source.
        /// </summary>
        internal PendingResolveManager PendingResolveManager { get; }

        private Envoy AssociatedEnvoy => _compilerService.AssociatedEnvoy;

        private IMessageGroupScope MessageScope => AssociatedEnvoy.MessageScope;

        private IInternalDependenciesCache DependenciesCache => _compilerService.DependenciesCache;

        internal IEnumerable<ILinkingMessageHandler> LinkingMessageHandlers =>
            _compilerService.Host.GetSharedExportedValues<ILinkingMessageHandler>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks the linking validity of 'depender' at the provided 'phase'.
        /// </summary>
        /// <param name="depender"></param>
        /// <param name="phase"></param>
        /// <param name="dependencies"></param>
        /// <param name="resolvedDependencies"></param>
        public void CheckLinkingValidity(
            CompileSpecification depender,
            CompilePhase phase,
            AllDependencies dependencies,
            IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Message scopes and dependency caches are mutated below, and that is expected to
            // happen only on the UI thread.
            Log.Assert(1881608229, _compilerService.ScheduledActivityManager.IsUIThread, "CheckLinkingValidity must be called from the UI thread");

            CompilerEventSource.Log.CheckLinkingValidity(depender, phase);

            // Existence checks run first and set IsValidAfterExistenceDependencyCheck. Recursion
            // is then evaluated before the linking messages are diffed.
            CheckLinkingValidityOfCompileInvalidationDfirDependencies(phase, depender, dependencies, resolvedDependencies);
            RecursionMessageChanges.CheckRecursionValidity(_compilerService, depender, phase);

            // Every exported handler gets its pre-check before any linking message is evaluated,
            // including messages from those same handlers.
            foreach (var handler in LinkingMessageHandlers)
            {
                handler.PreCheckLinkingValidity(_compilerService, depender, phase, dependencies);
            }

            // Only the linking-check bucket for the current phase is evaluated here. Earlier
            // phases were handled when those phases were checked.
            CheckLinkingValidityOfLinkingMessageDfirDependencies(phase, depender, dependencies.LinkingCheckBucket[phase], resolvedDependencies);
        }

        /// <summary>
        /// Checks whether the dependencies of depender are missing in the current compilation state
        /// and reports the appropriate linking messages. Reporting linking messages when dependencies
        /// are missing is needed because we skip checking dependencies identified by
        /// ItemsInProjectWithRecoverableLoadFailure if the document didn't fail to load.
        /// This should only be done for messages that are already errors, so that we propagate
        /// file errors through the compilation state that rely on dependencies existing but aren't
        /// tied to CompileInvalidation dependency types.
        /// </summary>
        /// <param name="depender"></param>
        /// <param name="phase"></param>
        /// <param name="dependencies"></param>
        /// <param name="resolvedDependencies"></param>
        public void CheckForMissingDependencies(CompileSpecification depender, CompilePhase phase,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies,
            IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Returning on an invalid service state leaves existing messages untouched.
            if (!_compilerService.IsCompilerServiceInValidState)
            {
                return;
            }

            Log.Assert(1876184480, _compilerService.ScheduledActivityManager.IsUIThread, "CheckForMissingDependencies must be called from the UI thread");

            //Remove any messages we wrote for this phase, We will add login in below that allows us
            //to remove and add the appropriate messages to the diffing algorithm.
            var messageChanges = new LinkingMessageChanges(_compilerService, depender, phase);
            // Messages from this phase are cleared before re-evaluation, so the diff below re-adds
            // only those that still apply.
            ClearLinkingMessagesReportedInThisPhase(phase, depender);

            var dependencyNames = dependencies.Select(dependency => new QualifiedNameWithDependencyStatus(dependency.QualifiedName, dependency.DependencyStatus)).ToHashSet();
            // Figure out what dependencies are unresolved.
            var unResolvedDependencies = GetUnresolvedDependencies(dependencyNames, resolvedDependencies);
            // This path reports only unresolved dependencies. No semantic-error or external
            // handler messages are produced here.
            var handler = new BuiltInLinkingMessageHandler(_dependencyResolutionScope, unResolvedDependencies, CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency);

            //Evaluate the linking messages yourself, the only messages you can report are built in messages.
            messageChanges.EvaluateMessagesReportedByUs(dependencyNames, handler.ToReadOnlyList(), dependencies, resolvedDependencies);

            //Evaluate our descendent messages from the dependencies we haven't been able to Resolve.
            // Even though we don't handle resolution for code generation anymore, there may be already-loaded
            // dependencies than we're bypassing this way (e.g. from the legacy ToCompiledCodeDfir phase).
            // Need to handle incremental evaluation, though; see CAR 797754.
            var messagesToCopy = GetAllImmediateDescendentMessages(dependencies, resolvedDependencies, depender, phase);
            messageChanges.EvaluateDescendentMessages(messagesToCopy);

            if (messageChanges.AnyChangesToNotify)
            {
                // Notification walks the dependents only when something actually changed.
                NotifyDependentSourcesOfLinkingMessages(depender,
                    messageChanges.OutdatedLinkingMessages, messageChanges.BrandNewLinkingMessages, default, default);
            }
        }

        public void ResolveDependenciesAndCheckLinkingValidity(CompileSpecification depender, CompilePhase phase)
        {
            if (!_compilerService.IsCompilerServiceInValidState)
            {
                return;
            }

            if (TryDeferLinkingValidityChecks(depender, phase))
            {
                return;
            }

            // Pending checks are drained first and the current request joins them, so a single UI
            // pass runs everything deferred so far along with this check, in phase order.
            var linkingValidityChecksToPerform = _pendingLinkingValidityChecks.RemoveAll();
            linkingValidityChecksToPerform.Add(phase, depender);

            // Each check resolves dependencies afresh inside the UI activity, so no resolution
            // state is carried over from the deferral period.
            ResolveDependenciesAndCheckLinkingValidityOnUI(linkingValidityChecksToPerform);
        }

        public void PerformPendingLinkingChecksIfNoLongerDeferring(CompilePhase phase, CompileSpecification depender)
        {
            if (_compilerQualifiedDependencyUpdateIsInProgress)
            {
                return;
            }

            // The check stays deferred while any dependency still lacks a dependee envoy or has
            // not been confirmed missing.
            if (_dependencyManager.AnyDependenciesWithoutDependeeEnvoysOrNotYetConfirmedMissing(depender, phase))
            {
                return;
            }

            // Unlike ResolveDependenciesAndCheckLinkingValidity, the given depender is not added
            // here. Only checks already in the pending set are run.
            var linkingValidityChecksToPerform = _pendingLinkingValidityChecks.RemoveAll();
            ResolveDependenciesAndCheckLinkingValidityOnUI(linkingValidityChecksToPerform);
        }

        public IEnumerable<Envoy> Resolve(QualifiedName dependencyName)
        {
            // AutoResolveModes.None means resolution only finds what is already known; nothing is
            // loaded or created.
            return _dependencyResolutionScope.Resolve(dependencyName, new ResolveOptions(AutoResolveModes.None));
        }

        public Envoy FindEnvoy(CompilableEnvoyName dependencyName)
        {
            return _dependencyResolutionScope.FindEnvoy(dependencyName, new ResolveOptions(AutoResolveModes.None));
        }

        #region Envoy Atomic Action Handling

        private void PerformDeferredLinkingValidityChecks(Dictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // The dictionary passed in is shared with the dependency update and is written to
            // here. Each depender's own name is re-resolved into it before its check runs.
            var pendingChecks = _pendingLinkingValidityChecks.RemoveAll();
            foreach (CompilePhase phase in Enum.GetValues(typeof(CompilePhase)))
            {
                foreach (var depender in pendingChecks[phase])
                {
                    var compileSpecDependencies = GetAllDependencies(depender);
                    var dependencyName = depender.EnvoyName.QualifiedName;
                    // The depender's own entry is refreshed because its envoy may have changed
                    // during the dependency update that just ended.
                    resolvedDependencies[dependencyName] = _compilerService.Resolve(dependencyName);
                    CheckLinkingValidity(depender, phase, compileSpecDependencies, resolvedDependencies);
                }
            }
        }

        private bool TryDeferLinkingValidityChecks(CompileSpecification depender, CompilePhase phase)
        {
            string? deferralReason = null;
            if (_compilerQualifiedDependencyUpdateIsInProgress)
            {
                deferralReason = "dependency update in progress";
            }
            else if (_dependencyManager.AnyDependenciesWithoutDependeeEnvoysOrNotYetConfirmedMissing(depender, phase))
            {
                deferralReason = "skip linking until dependencies evaluated";
            }
            else if (AssociatedEnvoy.Project.BatchOperationInProgress)
            {
                deferralReason = "deferring linking checks for project batch operation";
                // The flag makes sure the completion handler is subscribed only once per batch,
                // however many checks get deferred during it.
                if (!_deferringLinkingChecksForProjectBatch)
                {
                    _deferringLinkingChecksForProjectBatch = true;
                    AssociatedEnvoy.Project.BatchOperationComplete += HandleProjectBatchOperationComplete;
                }
            }
            else if (AssociatedEnvoy.TransactionManager.InAtomicAction)
            {
                deferralReason = "deferring linking checks for envoy atomic action";
                if (!_deferringLinkingChecksForAtomicAction)
                {
                    _deferringLinkingChecksForAtomicAction = true;
                    AssociatedEnvoy.TransactionManager.AtomicActionComplete += HandleEnvoyAtomicActionComplete;
                }
            }

            // The first matching reason wins, in this order: dependency update, unevaluated
            // dependencies, project batch, atomic action. Only the batch and atomic-action
            // branches subscribe to a completion event. The other two rely on a later call to
            // PerformPendingLinkingChecksIfNoLongerDeferring or on OnUpdatingDependencies being
            // disposed.
            if (deferralReason is not null)
            {
                _pendingLinkingValidityChecks.Add(phase, depender);
                PendingResolveManager.NotifyOfPendingLinkingCheck(depender, phase);
                return true;
            }

            return false;

            // The handler unsubscribes itself and clears the flag before running, so the next
            // batch subscribes again.
            void HandleProjectBatchOperationComplete(object? sender, EventArgs args)
            {
                ((Project)sender!).BatchOperationComplete -= HandleProjectBatchOperationComplete;
                _deferringLinkingChecksForProjectBatch = false;
                PerformDeferredLinkingValidityChecksAsync().IgnoreAwait();
            }

            void HandleEnvoyAtomicActionComplete(object? sender, EventArgs args)
            {
                ((ITransactionManager)sender!).AtomicActionComplete -= HandleEnvoyAtomicActionComplete;
                _deferringLinkingChecksForAtomicAction = false;
                PerformDeferredLinkingValidityChecksAsync().IgnoreAwait();
            }

            async Task PerformDeferredLinkingValidityChecksAsync()
            {
                var scheduledActivityManager = _compilerService.Host.GetSharedExportedValue<ScheduledActivityManager>();
                // The pending set is taken before switching to the UI thread. Any check deferred
                // again after this point lands in a fresh set and waits for the next completion
                // event.
                var pendingChecks = _pendingLinkingValidityChecks.RemoveAll();
                await ActivityHelpers.ContinueOnUI(scheduledActivityManager, nameof(TryDeferLinkingValidityChecks));
                foreach (CompilePhase pendingPhase in Enum.GetValues(typeof(CompilePhase)))
                {
                    foreach (var pendingDepender in pendingChecks[pendingPhase])
                    {
                        // This goes back through the deferral test, so a check can be postponed
                        // again if another batch, atomic action or dependency update has started
                        // meanwhile.
                        ResolveDependenciesAndCheckLinkingValidity(pendingDepender, pendingPhase);
                        // Yields between dependers so that a long list of deferred checks does not
                        // block the UI.
                        await scheduledActivityManager.YieldToUserInputAsync(AsyncTaskPriority.UI);
                    }
                }
            }
        }

        private void ResolveDependenciesAndCheckLinkingValidityOnUI(PhaseHashSets<CompileSpecification> linkingValidityChecksToPerform)
        {
            _compilerService.ScheduledActivityManager.RunUIActivityIfNecessaryAsync("ResolveDependenciesAndCheckLinkingValidity", ResolveDependenciesAndCheckLinkingValidity).IgnoreAwait();

            void ResolveDependenciesAndCheckLinkingValidity()
            {
                foreach (CompilePhase phase in Enum.GetValues(typeof(CompilePhase)))
                {
                    // ToList takes a snapshot, so the set can change during a check without
                    // breaking the enumeration.
                    foreach (var depender in linkingValidityChecksToPerform[phase].ToList())
                    {
                        var compileSpecDependencies = GetAllDependencies(depender);
                        var resolvedDependencies = _compilerService.TrySynchronousResolveDependencies(phase, compileSpecDependencies);
                        CheckLinkingValidity(depender, phase, compileSpecDependencies, resolvedDependencies);

                        // Pending-resolve waiters are released only after the check has reported
                        // its messages.
                        PendingResolveManager.OnDependenciesResolved(phase, depender);
                    }
                }
            }
        }

        public bool IsInDeferredLinkingValidityCheckSet(CompileSpecification depender, CompilePhase phase)
        {
            return _pendingLinkingValidityChecks.Contains(phase, depender);
        }
        #endregion

        /// <summary>
        /// Resolve & initialize dependencies after checking linking validity. CheckLinkingValidity is
        /// called again in one case: when we have to find recursion. Your caller doesn't need UI
        /// awareness. This is the entry point of the LinkingChecker.
        /// </summary>
        /// <param name="depender"></param>
        /// <param name="phase"></param>
        public void ResolveAndInitializeDependencies(CompileSpecification depender, CompilePhase phase)
        {
            var currentlyPendingListChanges = PendingResolveManager.UpdateCurrentlyKnownPendingResolves(phase, depender);
            _compilerService.ScheduledActivityManager.RunUIActivityAsync(AsyncTaskPriorityToken.WorkerNormal,
                "ResolveAndInitializeDependencies",
                () => ResolveAndInitializeDependenciesAndOptionallyCheckLinkingValidityAsync(depender,
                    phase,
                    currentlyPendingListChanges,
                    runFullLinkingCheckAfterResolvingAll: false)).IgnoreAwait();
        }

        /// <summary>
        /// This is the second half of the PendingResolveManager because we have to wait to check
        /// linking validity. This is because the AutomaticRelationshipTable hasn't been populated
        /// until GetDependencies is called which makes it appear that nothing is recursive.
        /// However, by waiting until after we resolve dependencies and get everything initialized
        /// we get pretty good information about whether something is recursive or not.
        /// </summary>
        /// <param name="depender"></param>
        /// <param name="phase"></param>
        public void CheckLinkingValidityAfterResolvingAndInitializingDependencies(CompileSpecification depender, CompilePhase phase)
        {
            var currentlyPendingListChanges = PendingResolveManager.UpdateCurrentlyKnownPendingResolves(phase, depender);
            _compilerService.ScheduledActivityManager.RunUIActivityAsync(AsyncTaskPriorityToken.WorkerNormal,
                "CheckLinkingValidityAfterResolvingAndInitializingDependencies",
                () => ResolveAndInitializeDependenciesAndOptionallyCheckLinkingValidityAsync(depender,
                    phase,
                    currentlyPendingListChanges,
                    runFullLinkingCheckAfterResolvingAll: true)).IgnoreAwait();
        }

        private async Task ResolveAndInitializeDependenciesAndOptionallyCheckLinkingValidityAsync(CompileSpecification depender,
            CompilePhase phase, DependencySetsAndResolveStatus dependenciesAndResolveStatus, bool runFullLinkingCheckAfterResolvingAll)
        {
            // Dependencies are resolved and initialized first. Only then is the full check run, so
            // recursion can be detected.
            await PendingResolveManager.ResolveAndInitializeDependenciesAsync(phase, depender, dependenciesAndResolveStatus);
            if (runFullLinkingCheckAfterResolvingAll)
            {
                ResolveDependenciesAndCheckLinkingValidity(depender, phase);
            }
            PendingResolveManager.OnDependenciesResolved(phase, depender);
        }

        #region Dependency Update Scope Handling

        /// <summary>
        /// Called when the dependencies of this CompilerService are being updated. When the returned <see cref="DisposeAction"/>
        /// is disposed, we check the linking validity of anything whose linking checks had been
        /// deferred to minimize error bubbling.
        /// </summary>
        /// <param name="resolvedDependencies">The updated resolution cache</param>
        /// <returns>A <see cref="DisposeAction"/> which performs the linking validity checks.</returns>
        public DisposeAction OnUpdatingDependencies(Dictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            Log.Assert(2379648415, _compilerService.ScheduledActivityManager.IsUIThread, "OnUpdatingDependencies must be called from the UI thread");

            // Nested updates are rejected. A second scope would clear the flag early, and deferred
            // checks would then run in the middle of the outer update.
            Verifier.Verify(!_compilerQualifiedDependencyUpdateIsInProgress, ExceptionGenerator.InvalidState, "Recursive dependency updates not allowed because that would imply recursive linking checks.");

            _compilerQualifiedDependencyUpdateIsInProgress = true;
            // The flag must be cleared before the deferred checks run. Otherwise each
            // CheckLinkingValidity path that tests the flag would defer them again.
            return new DisposeAction(() =>
            {
                _compilerQualifiedDependencyUpdateIsInProgress = false;
                PerformDeferredLinkingValidityChecks(resolvedDependencies);
            });
        }
        #endregion

        public bool AddDependencyAsPendingResolve(CompilerQualifiedDependency dependency)
        {
            return PendingResolveManager.AddDependencyAsPendingResolve(dependency);
        }

        public void RemoveDependencyFromPendingResolve(CompilerQualifiedDependency dependency)
        {
            PendingResolveManager.RemoveDependencyFromPendingResolve(dependency);
        }

        public bool HasPendingResolvesOrLinkingCheck(CompileSpecification depender, CompilePhase phase)
        {
            return PendingResolveManager.HasPendingResolvesOrLinkingCheck(depender, phase);
        }

        public Task WaitForLinkingMessageUpdatesAsync(CompilePhase phase, CompileSpecification depender)
        {
            return PendingResolveManager.WaitForLinkingMessageUpdatesAsync(phase, depender);
        }

        public bool IsInitialized(CompileSpecification depender, CompilePhase phase)
        {
            return PendingResolveManager.IsInitialized(depender, phase);
        }

        /// <summary>
        /// When we have switched from a compile scope to a non-dependency registering scope, we enqueue a
        /// CompilerQualifiedDependencyRequest to be processed on the UI thread. This lets us fully
        /// resolve all code generation dependencies including dependencies that were involved in code generation that weren't
        /// actually semantic dependencies of the Target's interface's port. This shouldn't be called more than once per scope
        /// because the use case is different scopes during the same transaction. The guard clause prevents evaluation happening
        /// more than once without a new transaction compiler scope.
        /// </summary>
        public void OnInitializationComplete()
        {
            PendingResolveManager.OnInitializationComplete();
            _dependencyManager.OnDependencyRegistrationComplete();
        }

        /// <summary>
        /// Notifies us that the compiler service has been detached and the compiler services actual linking validity cannot
        /// be determined anymore But we need to remove transaction level change listeners, so we call into the PendingResolveManager to
        /// remove legacy transaction level change listeners.
        /// </summary>
        public void OnCompilerServiceDetached()
        {
            PendingResolveManager.OnCompilerServiceDetached();
        }

        #endregion

        #region Private Methods

        internal void NotifyAllDependentSourcesOfLinkingChange(bool isValidNow,
            CompileSpecification dependee, MessageDescriptor linkingMessageDescriptor)
        {
            // The message is always created for SemanticAnalysis, targets this document's own
            // envoy, and uses Enabled status, so its severity is taken from the descriptor.
            var linkingMessage = CreateLinkingMessage(dependee, CompilePhase.SemanticAnalysis, linkingMessageDescriptor, AssociatedEnvoy.MakeAbsoluteQualifiedName(), AssociatedEnvoy, DependencyStatus.Enabled);
            if (isValidNow)
            {
                RemoveLinkingMessageFromAllDependentSources(dependee, linkingMessage.ToEnumerable<LinkingMessage>());
            }
            else
            {
                NotifyDependentSourcesOfLinkingMessages(dependee,
                    default, new List<LinkingMessage>() { linkingMessage }, default, default);
            }
        }

        internal void NotifyDependentSourcesOfLinkingMessages(CompileSpecification dependee, List<LinkingMessage>? outdatedMessages,
            List<LinkingMessage>? newMessages, ShouldPropagateToDependentSource? shouldPropagateToDependentSource, bool applyMessageChangesToSelf)
        {
            NotifyDependentSourcesOfLinkingMessages(AssociatedEnvoy, DependenciesCache, dependee,
                outdatedMessages, newMessages, shouldPropagateToDependentSource, applyMessageChangesToSelf);
        }

        internal void RemoveLinkingMessageFromAllDependentSources(CompileSpecification dependee, IEnumerable<LinkingMessage> obsoleteMessages)
        {
            foreach (var depender in FindAllDependers(dependee))
            {
                LinkingMessageHelper.RemoveLinkingMessages(depender.Envoy, depender.CompileSpecification, obsoleteMessages);
            }
        }

        private void CheckLinkingValidityOfCompileInvalidationDfirDependencies(CompilePhase phase, CompileSpecification depender,
            AllDependencies dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            string messageCategory = CompilerServiceErrorMessages.ExistenceOfDependencyCategoryString[phase];
            using (AssociatedEnvoy.AcquireModelReadLock())
            {
                if (!_compilerService.IsCompilerServiceInValidState)
                {
                    return;
                }
                // Earlier existence messages in this category for this depender are removed first,
                // so repeated checks do not pile up duplicates.
                MessageScope.AllMessages.ClearBy(message => (message is FrontOrBackEndCompilerMessage frontOrBackEndMessage)
                    && (frontOrBackEndMessage.Category == messageCategory)
                    && frontOrBackEndMessage.CompileSpecification == depender);
                bool isValid = true;
                var currentPhaseDependencyNames = dependencies[phase]
                    .SelectDependeeNamesWithDependencyStatusExcludingIntermediateDependencies();
                var dependencyNames = GetLinkingDependenciesFromCurrentAndEarlierPhases(dependencies, phase);
                // Only dependencies from the current phase that are not already covered by a
                // linking-check bucket of this or an earlier phase are tested. The covered ones
                // get linking messages instead of compiler errors. For example, at ToTargetDfir,
                // names in the SemanticAnalysis or ToTargetDfir linking buckets are skipped.
                foreach (QualifiedName dependencyName in currentPhaseDependencyNames.Except(dependencyNames).Select(d => d.DependeeName.QualifiedName))
                {
                    // A name absent from the resolved map means the dependency is unresolvable or
                    // unloaded. Each one adds its own error, and none stops the loop.
                    if (!resolvedDependencies.TryGetValue(dependencyName, out _))
                    {
                        isValid = false;
                        FrontOrBackEndCompilerMessage message = _compilerService.CreateCompilerMessage(
                            depender, CompilePhase.SemanticAnalysis, MessageSeverity.Error, CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency,
                            messageCategory, string.Format(CultureInfo.CurrentCulture,
                            ErrorStrings.CompilerServiceDescriptions.UnresolvableOrUnloadedDependency, dependencyName.TrimCommonBeginningSegment(_dependencyResolutionScope.MakeAbsoluteQualifiedName()).ToUserVisibleString()));
                        CompilerService.ReportEnvoyMessage(AssociatedEnvoy, message);
                    }
                }
                // The name-conflict check runs only in SemanticAnalysis.
                if (phase == CompilePhase.SemanticAnalysis)
                {
                    bool overlaps = DoesDocumentOverlapWithAddon(phase, depender, messageCategory);
                    isValid &= !overlaps;
                }

                // This is always called, including with true, so a previous invalid state is
                // cleared once the dependencies resolve.
                _compilerService.SetIsValidAfterExistenceDependencyCheck(depender, phase, isValid);
            }
        }

        private static IEnumerable<DependeeNameWithDependencyStatus> GetLinkingDependenciesFromCurrentAndEarlierPhases(AllDependencies dependencies, CompilePhase currentPhase)
        {
            return CurrentAndEarlierPhases(currentPhase)
                .SelectMany(phase => dependencies.LinkingCheckBucket[phase])
                .SelectDependeeNamesWithDependencyStatus();
        }

        /// <summary>
        /// The phases are yielded in order and the set grows with the phase. SemanticAnalysis
        /// yields itself only. ToTargetDfir adds ToTargetDfir. TargetCompile yields all three. Any
        /// other phase yields SemanticAnalysis and ToTargetDfir.
        /// </summary>
        private static IEnumerable<CompilePhase> CurrentAndEarlierPhases(CompilePhase currentPhase)
        {
            yield return CompilePhase.SemanticAnalysis;
            if (currentPhase != CompilePhase.SemanticAnalysis)
            {
                yield return CompilePhase.ToTargetDfir;
                if (currentPhase == CompilePhase.TargetCompile)
                {
                    yield return CompilePhase.TargetCompile;
                }
            }
        }

        private bool DoesDocumentOverlapWithAddon(CompilePhase phase, CompileSpecification identity, string messageCategory)
        {
            bool overlaps = false;
            QualifiedName absoluteQualifiedName = AssociatedEnvoy.MakeAbsoluteQualifiedName();
            //  We use the resolution cache and pass in our own envoy, so that is faster and will fire less often
            //  while we still report the message.
            if (Resolve(absoluteQualifiedName).Count(target => target.IsReferencedFileEnvoy() && target.MakeAbsoluteQualifiedName() == absoluteQualifiedName) > 1)
            {
                overlaps = true;
                FrontOrBackEndCompilerMessage message = _compilerService.CreateCompilerMessage(
                    identity, phase, MessageSeverity.Error,
                    CompilerServiceErrorMessages.NameConflict, messageCategory,
                    ErrorStrings.CompilerServiceDescriptions.NameConflict);
                CompilerService.ReportEnvoyMessage(AssociatedEnvoy, message);
            }
            return overlaps;
        }

        private void CheckLinkingValidityOfLinkingMessageDfirDependencies(
            CompilePhase compilePhase,
            CompileSpecification depender,
            IEnumerable<DfirDependencyEntry> dependencies,
            IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Without an associated envoy there is no message scope to write to, so no check runs.
            if (AssociatedEnvoy is null)
            {
                return;
            }

            var dependenciesWithStatus = dependencies.OfDependencyType<LinkingMessageDfirDependency>()
                .Select(d => new LinkingMessageDependencyWithStatus(d));

            var messageChanges = new LinkingMessageChanges(_compilerService, depender, compilePhase);

            //Remove any messages we wrote for this phase, We will add login in below that allows us
            //to remove and add the appropriate messages to the diffing algorithm.
            ClearLinkingMessagesReportedInThisPhase(compilePhase, depender);

            // Dependencies are keyed by their qualified name, which is
            // the same key the resolved map uses.
            var dependencyNames = dependenciesWithStatus.Select(dependency => new QualifiedNameWithDependencyStatus(dependency.QualifiedName, dependency.DependencyStatus)).ToHashSet();
            // Figure out what dependencies are unresolved.
            var unResolvedDependencies = GetUnresolvedDependencies(dependencyNames, resolvedDependencies);
            // Figure out what dependencies have errors
            var handler = GetSemanticallyInvalidDependentEnvoys(dependenciesWithStatus, resolvedDependencies, ref unResolvedDependencies);
            
            var builtInLinkingMessageHandlers = new[]
            {
                new BuiltInLinkingMessageHandler(_dependencyResolutionScope, unResolvedDependencies, CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency),
                // CAR-1090362 For now everything is in this one built-in message handler.
                // We are still trying to figure out the right
                // design and architecture. Technically this could be in the user design extension.
                handler
            };

            //Evaluate the linking messages we can and take the dependencies that we didn't parse
            //and determine if they are unresolved missing dependencies.
            //This also adds and removes dependencies on linking to our UpdatedLinkingMessageScope
            messageChanges.EvaluateMessagesReportedByUs(dependencyNames, builtInLinkingMessageHandlers.Concat(LinkingMessageHandlers), dependenciesWithStatus, resolvedDependencies);

            //Evaluate our descendent messages from the dependencies we haven't been able to Parse.
            var messagesToCopy = GetAllImmediateDescendentMessages(dependenciesWithStatus, resolvedDependencies, depender, compilePhase);
            messageChanges.EvaluateDescendentMessages(messagesToCopy);

            if (messageChanges.AnyChangesToNotify)
            {
                NotifyDependentSourcesOfLinkingMessages(depender,
                    messageChanges.OutdatedLinkingMessages, messageChanges.BrandNewLinkingMessages, default, default);
            }
            // Obsolete messages are removed from every transitive depender, not only the direct
            // ones.
            if (messageChanges.ObsoleteLinkingMessages.Any())
            {
                RemoveLinkingMessageFromAllDependentSources(depender, messageChanges.ObsoleteLinkingMessages);
            }
        }

        private BuiltInLinkingMessageHandler GetSemanticallyInvalidDependentEnvoys(IEnumerable<LinkingMessageDependencyWithStatus> dependencies,
            IReadOnlyDictionary<QualifiedName, Envoy> resolvedEnvoys, ref HashSet<DependencyInfo>? unresolvedDependencies)
        {
            HashSet<DependencyInfo>? dependentEnvoysWithErrors = null;
            // Find out what dependencies are semantically invalid.
            foreach (var dependencyName in dependencies)
            {
                var qualifiedName = dependencyName.QualifiedName;
                // Envoys that we can't resolve or that we are unable to load their documents
                // are treated as unresolved dependencies. Envoys with badly formed documents
                // are treated as dependencies with errors (not unresolved dependencies).
                if (resolvedEnvoys.TryGetValue(qualifiedName, out var dependencyEnvoy) && dependencyEnvoy != AssociatedEnvoy)
                {
                    var isDependencyValid = _compilerService.GetIsSemanticallyValidDetailed(dependencyName.CompileSpecification);
                    if (isDependencyValid.HasValue)
                    {
                        if (isDependencyValid.Value == SemanticValidity.Invalid)
                        {
                            // The set is allocated lazily. A null result means no dependency was
                            // semantically invalid.
                            dependentEnvoysWithErrors = dependentEnvoysWithErrors ?? new HashSet<DependencyInfo>();
                            dependentEnvoysWithErrors.Add(new DependencyInfo(qualifiedName, dependencyEnvoy, dependencyName.DependencyStatus));
                        }
                        // UnableToLoad goes into the caller's unresolved set. This allocates that
                        // set if it was null.
                        if (isDependencyValid.Value == SemanticValidity.UnableToLoad)
                        {
                            unresolvedDependencies = unresolvedDependencies ?? new HashSet<DependencyInfo>();
                            unresolvedDependencies.Add(new DependencyInfo(qualifiedName, dependencyEnvoy, dependencyName.DependencyStatus));
                        }
                    }
                }
            }
            return new BuiltInLinkingMessageHandler(_dependencyResolutionScope, dependentEnvoysWithErrors, CompilerServiceErrorMessages.ErrorInDependency);
        }

        private void ClearLinkingMessagesReportedInThisPhase(CompilePhase compilePhase, CompileSpecification identity)
        {
            using (AssociatedEnvoy.AcquireModelReadLock())
            {
                if (!_compilerService.IsCompilerServiceInValidState)
                {
                    return;
                }

                MessageScope.AllMessages.ClearBy(m => LinkingMessageHelper.IsLinkingMessageReadyToClear(m, compilePhase, identity));
            }
        }

        internal AllDependencies GetAllDependencies(CompileSpecification depender)
        {
            // A depender with no entry in the build spec hierarchy gets an empty AllDependencies,
            // so its checks find nothing to report.
            if (!_compilerService.BuildSpecHierarchy.TryGetValue(depender, out AllDependencies allDependencies))
            {
                //There were not dependencies specified for this document
                allDependencies = new AllDependencies();
            }

            return allDependencies;
        }

        private HashSet<DependencyInfo>? GetUnresolvedDependencies(IEnumerable<QualifiedNameWithDependencyStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Returns null, not an empty set, when every dependency resolved.
            HashSet<DependencyInfo>? unresolvedDependencies = null;
            foreach (var member in dependencies)
            {
                var qualifiedName = member.QualifiedName;
                if (!resolvedDependencies.ContainsKey(qualifiedName))
                {
                    unresolvedDependencies = unresolvedDependencies ?? new HashSet<DependencyInfo>();
                    unresolvedDependencies.Add(new DependencyInfo(qualifiedName, null, member.DependencyStatus));
                }
            }
            return unresolvedDependencies;
        }

        //Evaluate descendent messages for all dependencies. If a dependency has errors that are
        //present 1 level down, make those be visible to dependent sources.
        private List<LinkingMessage>? GetAllImmediateDescendentMessages(IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedEnvoys,
            CompileSpecification depender, CompilePhase compilePhase)
        {
            //If any of our dependencies have (Error || Warning messages) then we need to propagate those into our dependent sources.
            var messagesFromDescendents = default(Dictionary<Tuple<QualifiedName, MessageDescriptor, MessageSeverity>, LinkingMessage>?);
            //We shouldn't copy the messages that the dependency placed on itself.
            //Here's an example: Scenario: Typedef's that Cycle See the unit test in ProjectCompilerDFIRTests: TypedefCycleIndirectDirect
            //User just created a project with a TypeDef named "TypeDef2" whose base type is "TypeDef1", and "TypeDef1"
            //and an additional typedef "TypeDef12":
            //  Compile Git
            //  Type "TypeDef1" // Name: 'TypeDef1.typedef'
            //  Base Type: "TypeDef2"
            //  Compile Git
            //  Type "TypeDef2" // Name: 'TypeDef2.typedef'
            //  Base Type: "TypeDef1"
            //  Compile Git
            //  Type "TypeDef12" // Name: 'TypeDef12.typedef'
            //  Base Type: "TypeDef2"
            //
            //ISSUE: "TypeDef1", 'TypeDef1.typedef'' will report linking messages:
            //      and "TypeDef2" (cycle since "TypeDef2" base type is "TypeDef1")
            //      and "TypeDef12" (dependent because "TypeDef12" base type is "TypeDef2")
            //
            //When 'TypeDef1.typedef' evaluates the messages for it's dependencies and finds error messages it would typically copy them into "TypeDef2" and "TypeDef12"
            //messages from "TypeDef2" (a dependency that has errors) would find a cycle error reported from itself and try to copy it into itself, but that is already in the updatedLinkingMessageScope so it doesn't finish
            //the evaluation hence the cycle always has one less message than it should.
            HashSet<QualifiedName> linkingErrorTargetNames = dependencies.Select(s => s.Dependency.DependeeName.QualifiedName).ToHashSet();
            foreach (var dependencyName in dependencies)
            {
                // Only resolved dependencies other than this document can supply messages.
                if (resolvedEnvoys.TryGetValue(dependencyName.QualifiedName, out var descendentEnvoy) && descendentEnvoy != AssociatedEnvoy)
                {
                    var dependentCompileSpecification = dependencyName.CompileSpecification;
                    var linkingMessages = descendentEnvoy.MessageScope.AllMessages.GetMessages(descendentEnvoy)
                            .OfType<LinkingMessage>()
                            .Where(m => LinkingMessageHelper.IsDescendentLinkingMessageToCopy(m, AssociatedEnvoy, dependentCompileSpecification));
                    foreach (var message in linkingMessages)
                    {
                        if (message.Severity != MessageSeverity.Info)
                        {
                            // The dictionary is allocated as soon as any non-Info message is seen,
                            // even if the target filter below then skips it. It can therefore be
                            // non-null and empty.
                            messagesFromDescendents = messagesFromDescendents ?? new Dictionary<Tuple<QualifiedName, MessageDescriptor, MessageSeverity>, LinkingMessage>();
                            if (!linkingErrorTargetNames.Contains(message.TargetName))
                            {
                                var dependencyStatus = dependencyName.DependencyStatus;
                                // The severity is adjusted for disabled dependencies before
                                // keying, so an Error from a disabled dependency merges with Info
                                // messages of the same target and descriptor.
                                var messageSeverity = CalculateMessageSeverityOfNewMessageFromDependee(dependencyStatus, message.Severity);
                            
                                var newMessageKey = Tuple.Create(message.TargetName, message.Descriptor, messageSeverity);
                                // Duplicates from several dependencies collapse into one message
                                // that records each discovering envoy.
                                if (!messagesFromDescendents.TryGetValue(newMessageKey, out var existingMessage))
                                {
                                    var copiedMessage = new LinkingMessage(message, descendentEnvoy, compilePhase, depender,
                                        messageSeverity);
                                    messagesFromDescendents.Add(Tuple.Create(copiedMessage.TargetName, copiedMessage.Descriptor, copiedMessage.Severity), copiedMessage);
                                }
                                else
                                {
                                    existingMessage.AddDiscoveringEnvoys(compilePhase, descendentEnvoy);
                                }
                            }
                        }
                    }
                }
            }
            // This is true whenever any non-Info descendant message was seen, even if none were
            // kept.
            var hasGoodRecursiveCycles = messagesFromDescendents is not null;
            var descendentMessages = hasGoodRecursiveCycles ? messagesFromDescendents!.Values.ToList() : null;
            //If we have recursion cycles or the descendent messages then we need to re-evaluate the recursion messages on the
            //build spec depender again. Also we can stop doing that now that we already have the set of messagesFromDescendents because we
            //can't create messages that won't already be updated with Recursion updates.
            List<LinkingMessage>? recursionAdjustedDescendentEnvoys = null;
            // The single & evaluates the cycle lookup even when no descendant messages exist.
            // Recursion filtering applies only when there are both cycles and collected messages.
            if (DependenciesCache.GetGoodAndBadRecursionCycles(AssociatedEnvoy).Count > 0 & hasGoodRecursiveCycles)
            {
                recursionAdjustedDescendentEnvoys = hasGoodRecursiveCycles ? new List<LinkingMessage>() : null; 
                RecursionMessageChanges.EvaluateLinkingMessagesInRecursionCycle(AssociatedEnvoy, DependenciesCache, descendentMessages!, recursionAdjustedDescendentEnvoys);
            }
            else
            {
                recursionAdjustedDescendentEnvoys = descendentMessages;
            }
            return recursionAdjustedDescendentEnvoys;
        }

        /// <summary>
        /// For disabled dependencies, Warning becomes Note and Error becomes Info. Every other
        /// severity, and every severity from an enabled dependency, passes through unchanged.
        /// </summary>
        private MessageSeverity CalculateMessageSeverityOfNewMessageFromDependee(DependencyStatus dependencyStatus, MessageSeverity dependeeMessageSeverity)
        {
            if (dependencyStatus == DependencyStatus.Disabled)
            {
                if (dependeeMessageSeverity == MessageSeverity.Warning)
                {
                    return MessageSeverity.Note;
                }
                if (dependeeMessageSeverity == MessageSeverity.Error)
                {
                    return MessageSeverity.Info;
                }
            }
            return dependeeMessageSeverity;
        }

        /// <summary>
        /// Notifies the dependents of this document that there has been a change in the linking messages of their dependency.
        /// </summary>
        /// <param name="currentEnvoy">Envoy of this document.</param>
        /// <param name="dependenciesCache"></param>
        /// <param name="dependee"></param>
        private void NotifyDependentSourcesOfLinkingMessages(Envoy currentEnvoy,
            IInternalDependenciesCache dependenciesCache, CompileSpecification dependee, List<LinkingMessage>? outdatedMessages, List<LinkingMessage>? newMessages, ShouldPropagateToDependentSource? shouldPropagateToDependentSource, bool applyMessageChangesToSelf)
        {
            // We follow the DependenciesCache because we need to notify project depenndents if they depend on a LinkingMessageDisabled dependency.
            IEnumerable<DependentSource> dependentItems;

            // A synthetic dependent source lets the dependee's own messages pass through the same
            // add, remove and predicate logic as real dependents.
            if (applyMessageChangesToSelf)
            {
                //This creates an artificial dependent source of the dependee so
                //that we pass context into any shouldPropagateToDependentSource and
                //update without any modification of propagating to the dependee.
                var dependentSourceItem = new DependentSourceItem(currentEnvoy, dependee, CompilePhase.SemanticAnalysis);
                DfirDependency dfirDependency = new ExistenceDependency(DfirDependencyName.CreateFromCompileSpecification(dependee));
                dependentItems = new DependentSource(dependentSourceItem, new DfirDependencyEntry(dfirDependency)).ToEnumerable();

            }
            else
            {
                dependentItems = dependenciesCache.GetDependentSources(dependee);
            }

            foreach (DependentSource dependentItem in dependentItems)
            {
                // Without applyMessageChangesToSelf, dependents on this same envoy are skipped, so
                // a document never copies its own messages back to itself.
                if (!applyMessageChangesToSelf && (dependentItem.DependentSourceItem.Envoy == currentEnvoy))
                {
                    //Don't want to propagate a message to ourselves unless we specify a ActionDecider explicity for the dependee. (AddDTBEnvoy Event).
                    continue;
                }
                List<LinkingMessage>? addedLinkingMessages = null;
                List<LinkingMessage>? removedLinkingMessages = null;
                if (outdatedMessages is not null)
                {
                    removedLinkingMessages = RemoveMessages(currentEnvoy, dependentItem.DependentSourceItem,
                        dependenciesCache, outdatedMessages, dependentItem.DependencyStatus);
                }
                if (newMessages is not null)
                {
                    addedLinkingMessages = AddLinkingMessages(currentEnvoy, dependentItem, newMessages, dependee, shouldPropagateToDependentSource);
                }

                // The recursion continues only while something was added or removed at this level,
                // so propagation stops once a dependent's messages are unchanged.
                if (addedLinkingMessages is not null || removedLinkingMessages is not null)
                {
                    // The dependent becomes the new source for the messages it just gained or
                    // lost, which carries the change through all transitive dependents.
                    NotifyDependentSourcesOfLinkingMessages(dependentItem.DependentSourceItem.Envoy, dependenciesCache,
                        dependentItem.DependentSourceItem.CompileSpecification, removedLinkingMessages, addedLinkingMessages, default, default);
                }
            }
        }

        /// <summary>
        /// Find All Dependers of an envoy and harvest their envoys and arrange them so that
        /// we can find their linking messages. Duplicate Dependers from different phases will be removed, but
        /// also dependers that depend on this dependee but in earlier phases of the dependent's.
        /// So if this dependee is dependent in ToTargetDfir on dependent X and causes X to create a message Y
        /// and we then find that a later phase of the same project also creates Y we want to only copy it once.
        /// </summary>
        /// <param name="dependee"></param>
        /// <returns></returns>
        private IEnumerable<EnvoyAndCompileSpecification> FindAllDependers(CompileSpecification dependee)
        {
            // Distinct collapses the same envoy and specification when it appears through several
            // phases or dependency entries.
            IEnumerable<EnvoyAndCompileSpecification> ProcessToFindEnvoyAndCompileSpecification(IEnumerable<DependentSource> dependentSources)
            {
                return dependentSources.Select(x => x.DependentSourceItem.EnvoyAndCompileSpecification).Distinct();
            }

            var dependentEnvoys = ProcessToFindEnvoyAndCompileSpecification(DependenciesCache.GetDependentSources(dependee));
            var ancestors = new HashSet<EnvoyAndCompileSpecification>(dependentEnvoys);
            var stack = new Stack<EnvoyAndCompileSpecification>(dependentEnvoys);
            // This is a depth-first walk with a visited set, so cycles in the dependents graph end
            // the walk and each depender is returned once.
            while (stack.Any())
            {
                var value = stack.Pop();
                foreach (var dependency in ProcessToFindEnvoyAndCompileSpecification(DependenciesCache.GetDependentSources(value.CompileSpecification)).Where(dependency => !ancestors.Contains(dependency)))
                {
                    ancestors.Add(dependency);
                    stack.Push(dependency);
                }
            }
            return ancestors;
        }

        private static List<LinkingMessage>? AddLinkingMessages(Envoy discoveringEnvoy, DependentSource dependentSource,
            List<LinkingMessage> messagesFromDiscoveringEnvoy, CompileSpecification identity, ShouldPropagateToDependentSource? shouldPropagateToDependentSource)
        {
            // Only linking-message dependencies receive copied messages. Existence and other
            // dependency kinds get none.
            if (dependentSource.Dependency is not LinkingMessageDfirDependency)
            {
                return null;
            }
            var dependentSourceItem = dependentSource.DependentSourceItem;
            List<LinkingMessage>? messagesAdded = null;
            var isDisabled = dependentSource.DependencyStatus == DependencyStatus.Disabled;
            var messagesOnCaller = dependentSourceItem.Envoy.MessageScope.AllMessages.GetMessages(dependentSourceItem.Envoy).OfType<LinkingMessage>().ToArray();
            var absoluteName = dependentSourceItem.Envoy.MakeAbsoluteQualifiedName();
            // Messages that target the dependent itself, and Info messages, are never copied down.
            foreach (var otherMessage in messagesFromDiscoveringEnvoy.Where(m => m.TargetName != absoluteName && m.Severity != MessageSeverity.Info))
            {
                if (shouldPropagateToDependentSource is null || shouldPropagateToDependentSource(identity, dependentSourceItem, otherMessage.Descriptor))
                {
                    // For a disabled dependency the existing message is searched for at Info
                    // severity, matching how it was stored when added.
                    var convertedOtherMessage = LinkingMessageHelper.FindLinkingMessage(messagesOnCaller, isDisabled ? new LinkingMessage(otherMessage, MessageSeverity.Info) : otherMessage, dependentSourceItem.CompileSpecification);//messages from dependencies being made into messages in the disabled case regardless of their actual severity
                    if (convertedOtherMessage is null)
                    {
                        var newMessage = new LinkingMessage(otherMessage, discoveringEnvoy,
                            dependentSourceItem.CompilePhase, dependentSourceItem.CompileSpecification, isDisabled ? MessageSeverity.Info : otherMessage.Severity);
                        CompilerService.ReportEnvoyMessage(dependentSourceItem.Envoy, newMessage);
                        messagesAdded = messagesAdded ?? new List<LinkingMessage>();
                        messagesAdded.Add(newMessage);
                    }
                    else
                    {
                        // An existing message only gains this envoy as another discoverer, so it
                        // stays until every discoverer removes it.
                        convertedOtherMessage.AddDiscoveringEnvoys(dependentSourceItem.CompilePhase, discoveringEnvoy);
                    }
                }
            }
            return messagesAdded;
        }

        private static List<LinkingMessage>? RemoveMessages(Envoy discoveringEnvoy, DependentSourceItem callerItem,
            IInternalDependenciesCache dependenciesCache, List<LinkingMessage> oldMessages, DependencyStatus disableStatus)
        {
            List<LinkingMessage>? messagesRemoved = null;
            List<LinkingMessage>? messagesMaybeRecursive = null;
            bool hasCycles = dependenciesCache.GetGoodAndBadRecursionCycles(callerItem.Envoy).Count > 0;

            var messagesOnCaller = callerItem.Envoy.MessageScope.AllMessages.GetMessages(callerItem.Envoy).OfType<LinkingMessage>().ToArray();
            foreach (var oldMessage in oldMessages)
            {
                // The lookup uses Info severity for disabled dependencies, mirroring
                // AddLinkingMessages.
                var convertedOldMessage = LinkingMessageHelper.FindLinkingMessage(messagesOnCaller, disableStatus == DependencyStatus.Disabled ? new LinkingMessage(oldMessage, MessageSeverity.Info) : oldMessage, callerItem.CompileSpecification);
                if (convertedOldMessage is not null)
                {
                    // The message is removed only when its last discovering envoy for this phase
                    // is gone.
                    if (convertedOldMessage.RemoveEnvoyAndCheckObsolete(discoveringEnvoy, callerItem.CompilePhase))
                    {
                        callerItem.Envoy.MessageScope.AllMessages.Remove(callerItem.Envoy, convertedOldMessage);
                        // With a single old message, the input list itself is returned as the
                        // removed list, and recursion handling is skipped.
                        if (oldMessages.Count == 1)
                        {
                            return oldMessages;
                        }
                        messagesRemoved = messagesRemoved ?? new List<LinkingMessage>();
                        messagesRemoved.Add(oldMessage);
                    }
                    else if (hasCycles)
                    {
                        messagesMaybeRecursive = messagesMaybeRecursive ?? new List<LinkingMessage>();
                        messagesMaybeRecursive.Add(oldMessage);
                    }
                }
            }
            if (messagesMaybeRecursive is not null)
            {
                RecursionMessageChanges.EvaluateLinkingMessagesInRecursionCycle(callerItem.Envoy, dependenciesCache,
                    messagesMaybeRecursive, default);
                // Whatever is left in the list after the recursion evaluation is removed from the
                // caller and reported as removed.
                if (messagesMaybeRecursive.Any())
                {
                    messagesRemoved = messagesRemoved ?? new List<LinkingMessage>();
                    foreach (var linkingMessage in messagesMaybeRecursive)
                    {
                        var convertedMessage = LinkingMessageHelper.FindLinkingMessage(messagesOnCaller, linkingMessage, callerItem.CompileSpecification);
                        callerItem.Envoy.MessageScope.AllMessages.Remove(callerItem.Envoy, convertedMessage);
                        messagesRemoved.Add(linkingMessage);
                    }
                }
            }
            return messagesRemoved;
        }

        private LinkingMessage CreateLinkingMessage(CompileSpecification compileSpecification,
            CompilePhase compilePhase, MessageDescriptor linkingMessageDescriptor,
            QualifiedName targetName, Envoy? targetEnvoy, DependencyStatus dependencyStatus)
        {
            var buildSpecSourceElement = _compilerService.GetBuildSpecReferenceElement(compileSpecification.BuildSpec);
            var reportingEnvoy = AssociatedEnvoy;

            var linkingErrorMessage = CreateLinkingErrorMessage(linkingMessageDescriptor, _dependencyResolutionScope, targetName, out var severity);
            // Any status other than Enabled is shown as Info, whatever the descriptor's severity.
            return new LinkingMessage(reportingEnvoy, buildSpecSourceElement,
                compilePhase, dependencyStatus == DependencyStatus.Enabled ? severity : MessageSeverity.Info, /* show disabled dependencies as informational */
                linkingMessageDescriptor, targetName!, targetEnvoy,
                compileSpecification, linkingErrorMessage);
        }

        private static string CreateLinkingErrorMessage(MessageDescriptor linkingMessageDescriptor, IQualifiedScope dependencyResolutionScope, QualifiedName targetName, out MessageSeverity severity)
        {
            var message = string.Empty;
            // Severity is always Error here. Disabled dependencies are downgraded only by the
            // callers.
            severity = MessageSeverity.Error;
            if (linkingMessageDescriptor == CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency)
            {
                message = string.Format(CultureInfo.CurrentCulture,
                    ErrorStrings.CompilerServiceDescriptions.UnresolvableOrUnloadedDependency, targetName.TrimCommonBeginningSegment(dependencyResolutionScope.MakeAbsoluteQualifiedName()).ToUserVisibleString());
            }
            else if (linkingMessageDescriptor == CompilerServiceErrorMessages.ErrorInDependency)
            {
                message = ErrorStrings.CompilerServiceDescriptions.ErrorInDependency;
            }
            else if (linkingMessageDescriptor == CompilerServiceErrorMessages.LicensingRequirementsUnmetForDependency)
            {
                message = ErrorStrings.CompilerServiceDescriptions.LicensingRequirementsUnmetForDependency;
            }
            else
            {
                // Only the three linking descriptors above are supported. Any other descriptor is
                // reported as an invalid operation.
                ExceptionGenerator.InvalidOperation("Unexpected LinkingMessage code " + linkingMessageDescriptor.MessageKey);
            }
            return message;
        }
        #endregion

        /// <summary>
        /// This class is used to construct linking messages that are reported within this linking checker.
        /// </summary>
        private sealed class BuiltInLinkingMessageHandler : LinkingMessageHandler
        {
            private readonly IQualifiedScope _dependencyResolutionScope;
            private readonly MessageDescriptor _descriptor;
            private readonly HashSet<DependencyInfo>? _dependentEnvoys;

            public BuiltInLinkingMessageHandler(IQualifiedScope dependencyResolutionScope, HashSet<DependencyInfo>? dependentEnvoys,
                MessageDescriptor descriptor)
            {
                _dependencyResolutionScope = dependencyResolutionScope;
                _descriptor = descriptor;
                _dependentEnvoys = dependentEnvoys;
            }

            public override MessageDescriptor Descriptor => _descriptor;

            public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, CompileSpecification compileSpecification,
                      Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName, Envoy? targetEnvoy, DependencyStatus dependencyStatus)
            {
                var linkingMessage = CreateLinkingErrorMessage(Descriptor, _dependencyResolutionScope, targetName!, out var messageSeverity);
                return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource,
                                                compilePhase, targetName, targetEnvoy, dependencyStatus, linkingMessage, messageSeverity, Descriptor);
            }

            public override HashSet<DependencyInfo>? GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification,
                IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
            {
                // The set is computed before this handler is built, so the arguments are ignored
                // and null means nothing to report.
                return _dependentEnvoys;
            }
        }
    }
}
