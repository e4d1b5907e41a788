/*
 * Turns model and build changes into compile requests for one envoy. It reacts to source-file
 * transactions, dirtied code dependencies, build specs being added or removed, back-end cache
 * invalidations and changes in the running-top-level state. Most paths end in a deferral-aware
 * compile trigger that takes a filter choosing which compile specifications to invalidate; work
 * that arrives while deferring builds up in _pendingCompileFilters and runs when the deferring
 * operation completes. The default compile specification is built lazily and cached, and it heads
 * the list of eagerly compiled specifications. Compiler messages are cleared by originating build
 * spec source, either synchronously or through activities queued on the UI thread.
 */
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MultiTargetTarget.Compiler;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Compiler
{
  public abstract partial class CompilerService : EnvoyService, IModelObserver, IDependencyTargetExportChanged, IUseComposition, IReferencedFileRefreshedObserver, IUserPriorityEnvoyService
  {
    /// <summary>
    /// Validity is checked before and again after taking the model read lock, since the service
    /// state can change while the lock is awaited.
    /// </summary>
    private void UpdateSemanticAnalysisIsNotCompleteMessagesAfterUntrustedSemanticAnalysis(
      CompileSpecification compileSpecification)
    {
      if (!this.IsCompilerServiceInValidState)
        return;
      using (this.AssociatedEnvoy.AcquireModelReadLock())
      {
        if (!this.IsCompilerServiceInValidState)
          return;
        // Only the first matching message is examined. If it is the "model has not been analyzed"
        // kind, all such messages are cleared and a "model is not trusted" message is reported in
        // its place. Either way the surviving message is marked current.
        IEnumerable<IMessage> source = MessageScope.AllMessages.Select<MessageInfo, IMessage>((Func<MessageInfo, IMessage>) (m => m.Message)).Where<IMessage>((Func<IMessage, bool>) (m => CompilerService.IsSemanticAnalysisIsNotCompleteMessageForCompileSpecification(m, compileSpecification)));
        if (!source.Any<IMessage>())
          return;
        FrontOrBackEndCompilerMessage compilerMessage = (FrontOrBackEndCompilerMessage) source.First<IMessage>();
        if (compilerMessage.Descriptor.Equals(CompilerServiceErrorMessages.ModelHasNotBeenAnalyzed))
        {
          this.ClearSemanticAnalysisIsNotCompleteMessages();
          compilerMessage = this.CreateSemanticAnalysisIsNotCompleteMessage(CompilerServiceErrorMessages.ModelIsNotTrusted, ErrorStrings.CompilerServiceDescriptions.ModelIsNotTrusted);
          CompilerService.ReportEnvoyMessage(this.AssociatedEnvoy, (IMessage) compilerMessage);
        }
        compilerMessage.OutOfDate = false;
      }
    }

    /// <summary>
    /// The cast below cannot fail, because IsSemanticAnalysisIsNotCompleteMessage returns true only
    /// for a FrontOrBackEndCompilerMessage.
    /// </summary>
    private static bool IsSemanticAnalysisIsNotCompleteMessageForCompileSpecification(
      IMessage message,
      CompileSpecification compileSpecification)
    {
      if (!CompilerService.IsSemanticAnalysisIsNotCompleteMessage(message))
        return false;
      return ((FrontOrBackEndCompilerMessage) message).CompileSpecification.Equals(compileSpecification);
    }

    /// <summary>
    /// A message counts only with Information severity and the semantic-analysis-in-progress
    /// category; the same category at any other severity is not matched.
    /// </summary>
    private static bool IsSemanticAnalysisIsNotCompleteMessage(IMessage message)
    {
      if (!(message is FrontOrBackEndCompilerMessage compilerMessage))
        return false;
      return message.Severity == MessageSeverity.Information && compilerMessage.Category == CompilerServiceErrorMessages.SemanticAnalysisInProgressCategory;
    }

    /// <summary>
    /// Creates the bucket on first request and stores it, so later calls for an equal specification
    /// return the same instance and changes to it persist.
    /// </summary>
    private PhaseBuckets<bool> GetPhaseCompleteBucket(
      CompileSpecification compileSpecification)
    {
      PhaseBuckets<bool> phaseCompleteBucket;
      if (!this._isPhaseCompleteForCompileSpecification.TryGetValue(compileSpecification, out phaseCompleteBucket))
      {
        phaseCompleteBucket = new PhaseBuckets<bool>();
        this._isPhaseCompleteForCompileSpecification[compileSpecification] = phaseCompleteBucket;
      }
      return phaseCompleteBucket;
    }

    /// <summary>
    /// While deferral is still active, only the deferred invalidation is completed. Once deferral
    /// has ended, pending compile work is started and the source file locked for semantic analysis
    /// is released.
    /// </summary>
    internal void OnCompileDeferringOperationComplete()
    {
      if (!this.IsCompilerServiceInValidState)
        return;
      CompilerEventSource.Log.EventWithLinks(this.DefaultCompileSpecification, LinkedEvent.OnCompileDeferringOperationComplete, LinkedEventMode.OneOfMany, LinkedEvent.IsDeferring, LinkedEvent.TriggerPendingCompile);
      if (this.IsDeferring)
      {
        CompilerEventSource.Log.EventWithLinks(this.DefaultCompileSpecification, LinkedEvent.IsDeferring, LinkedEvent.OnCompileDeferringOperationComplete);
        this._invalidator.CompleteDeferredInvalidation();
      }
      else
      {
        this.TriggerPendingCompile();
        this.DisposeLockedSourceFileForSemanticAnalysis();
      }
    }

    /// <summary>
    /// Pending work is either accumulated filters or queued MOC compile requests. The deferred
    /// invalidation is completed before the compile starts, and the filters are cleared afterwards
    /// so the same filters are not replayed on the next trigger.
    /// </summary>
    private void TriggerPendingCompile()
    {
      CompilerEventSource.Log.EventWithLinks(this.DefaultCompileSpecification, LinkedEvent.TriggerPendingCompile, LinkedEventMode.OneOfMany, LinkedEvent.TriggerFrontEndBackEndCompileImmediatelyWithFilter, LinkedEvent.NoPendingCompiles);
      if (this.AnyPendingCompileWork)
      {
        this._invalidator.CompleteDeferredInvalidation();
        this.TriggerSemanticAnalysisAndCompileImmediately(this._pendingCompileFilters, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);
        this._pendingCompileFilters.Clear();
      }
      else
        CompilerEventSource.Log.EventWithLinks(this.DefaultCompileSpecification, LinkedEvent.NoPendingCompiles, LinkedEventMode.Optional, LinkedEvent.NoPendingCompiles);
    }

    /// <summary>
    /// A null MOC request list counts as no pending requests.
    /// </summary>
    private bool AnyPendingCompileWork => this._pendingCompileFilters.Any() || this._mocCompileRequests != null && this._mocCompileRequests.Any<Action<bool>>();

    /// <summary>
    /// Transactions with reason None are ignored. Undoing a semantic-analysis reflection
    /// transaction reloads the definition. Other transactions matter only if they succeeded, are
    /// not reflection transactions and a MOC plugin exists. They then invalidate the compile when
    /// they dirty this document's compilation, or use a trust-dependent mode when they only update
    /// dependencies of other documents.
    /// </summary>
    protected void SourceFileTransactionOccurred(object sender, TransactionEventArgs e)
    {
      if (e.Reason == TransactionChangeReason.None || !this.IsCompilerServiceInValidState)
        return;
      TransactionManager senderManager = (TransactionManager) sender;
      if (CompilerService.IsUndoOfSemanticAnalysisReflectionTransaction(e))
      {
        this.TriggerCompileRespectingDeferral(CompileInvalidationMode.DefinitionLoad, nameof (SourceFileTransactionOccurred));
      }
      else
      {
        if (!this.IsSuccessfulNonSemanticAnalysisReflectionTransaction(e) || this.MocPlugin == null)
          return;
        bool dependencyOfCompilation = this.MocPlugin.HasAnyDirtyingTransaction(e.TransactionInfo.Purpose, e.Transactions);
        bool dependecyOfOtherDocuments = this.MocPlugin.HasAnyDependencyUpdateTransaction(e.TransactionInfo.Purpose, e.Transactions);
        // The |= keeps the unsaved-semantic-changes flag set once any transaction has dirtied
        // compilation; this handler never clears it.
        this._hasUnsavedSemanticChanges |= dependencyOfCompilation;
        if (!(dependencyOfCompilation | dependecyOfOtherDocuments))
          return;
        Func<CompileSpecification, bool> needToBuildFunction = this.MocPlugin.CreateHasAnyDirtyingTransactionForBuildSpecFunction(e.TransactionInfo.Purpose, e.Transactions);
        CompileInvalidationMode invalidationMode = dependencyOfCompilation ? CompileInvalidationMode.InvalidateCompile : this.GetInvalidationModeForDependencyUpdateTransaction();
        CompilerEventSource.Log.SemanticTransactions(this.AssociatedEnvoy, e, dependencyOfCompilation, dependecyOfOtherDocuments, invalidationMode);
        CompilerEventSource.Log.SemanticAnalysisInvalidated(this.DefaultCompileSpecification, e.TransactionInfo.Description, e.TransactionInfo.Purpose.ToString());
        // The source file is locked before the trigger; the lock is released in
        // OnCompileDeferringOperationComplete when deferral is no longer active.
        this.AcquireLockedSourceFileForSemanticAnalysis();
        // The default specification is always included. For example, a transaction that dirties
        // only some other build spec still invalidates the default compile as well.
        Func<CompileSpecification, bool> compileSpecificationFilter = (Func<CompileSpecification, bool>) (compileSpecification => needToBuildFunction(compileSpecification) || compileSpecification == this.DefaultCompileSpecification);
        this.TriggerCompileRespectingDeferralCore(compileSpecificationFilter, invalidationMode, nameof (SourceFileTransactionOccurred));
      }
    }

    /// <summary>
    /// Reads trust flags under the semantic cache write lock. If any associated cache entry is
    /// trusted, the result is InvalidateCompileForNonUserEdit; if none is trusted, or the set is
    /// empty, only the DFIR is invalidated.
    /// </summary>
    private CompileInvalidationMode GetInvalidationModeForDependencyUpdateTransaction()
    {
      bool flag = false;
      using (this.SemanticCacheService.AcquireSemanticCacheWriteLock())
        flag = this.AssociatedCompileSpecificationsInCache.Any<CompileSpecification>((Func<CompileSpecification, bool>) (name => this.SemanticCacheService.SemanticCache[name].IsTrusted));
      return !flag ? CompileInvalidationMode.InvalidateDfir : CompileInvalidationMode.InvalidateCompileForNonUserEdit;
    }

    /// <summary>
    /// The new validity, the inverse of "running top level", is computed on the calling thread. It
    /// is then applied on the UI thread by the first RunningTopLevelLinkingMessageHandler. The UI
    /// callback checks validity and cancellation again because it runs later.
    /// </summary>
    private void HandleRunningTopLevelChanged(bool isRunningNow)
    {
      if (!this.IsCompilerServiceInValidState)
        return;
      RunningTopLevelLinkingMessageHandler runningTopHandler = this.LinkingMessageHandlers.OfType<RunningTopLevelLinkingMessageHandler>().FirstOrDefault<RunningTopLevelLinkingMessageHandler>();
      if (runningTopHandler == null)
        return;
      bool isValidNow = !RunningTopLevelLinkingMessageHandler.IsEnvoyRunningTopLevel(this.AssociatedEnvoy);
      CompileHelper.SynchronouslyDoOnUIThread(this.Host, (Action<bool>) (canceled =>
      {
        if (!this.IsCompilerServiceInValidState || canceled)
          return;
        runningTopHandler.HandleRunningTopLevelChanged(this, this.DefaultCompileSpecification, isValidNow);
      }), nameof (HandleRunningTopLevelChanged));
    }

    /// <summary>
    /// Only actual transitions in the running-top-level status are forwarded. A state change in
    /// which both old and new states are running top level, or neither is, does nothing.
    /// </summary>
    private void HandleExecutableStateChanged(
      object sender,
      CurrentStateChangedEventArgs<ISimpleExecutionState> args)
    {
      bool flag = args.OldExecutionState.IsRunningTopLevel();
      bool runningNow = args.NewExecutionState.IsRunningTopLevel();
      if (flag == runningNow)
        return;
      this.HandleRunningTopLevelChanged(runningNow);
    }

    /// <summary>
    /// Dependencies dirtied in the TargetCompile phase are ignored, and so are specifications
    /// currently in the model-dirtied handler. Otherwise only the given specification is
    /// invalidated: a full non-user-edit compile invalidation if the target compile was
    /// invalidated, else DFIR only.
    /// </summary>
    private void HandleDirtiedCodeDependency(
      CompilePhase dependencyPhase,
      CompileSpecification compileSpecification,
      bool refeeInvalidatedTargetCompile)
    {
      bool flag = this._inModelDirtiedHandler.Contains(compileSpecification);
      if (dependencyPhase == CompilePhase.TargetCompile)
        return;
      if (!flag)
      {
        this.GetCurrentSemanticRevisionId(compileSpecification);
        CompileInvalidationMode compileMode = refeeInvalidatedTargetCompile ? CompileInvalidationMode.InvalidateCompileForNonUserEdit : CompileInvalidationMode.InvalidateDfir;
        CompilerEventSource.Log.SemanticAnalysisInvalidated(compileSpecification, "dirtied code dependency");
        this.TriggerCompileRespectingDeferralCore((Func<CompileSpecification, bool>) (s => s == compileSpecification), compileMode, nameof (HandleDirtiedCodeDependency));
      }
    }

    /// <summary>
    /// Must run on the UI thread. The cached source element is removed from the map. Every envoy
    /// under the project then has its compiler service invalidated by build spec source name only,
    /// with no output path and no bitfile matching, and has the messages originating from the
    /// removed element cleared.
    /// </summary>
    private void HandleCompileSpecificationRemoved(
      TargetCompiler compiler,
      TargetCompiler.CompileSpecificationEventArgs e)
    {
      Log.Assert(510775564U, ScheduledActivityManager.IsUIThread, "This should only be called from the UI thread.");
      if (!this.IsCompilerServiceInValidState)
        return;
      Element buildSpecSourceRemoved;
      if (this._buildSpecSourceElements.TryGetValue(e.CompileSpecificationOfHonor.BuildSpec, out buildSpecSourceRemoved))
        this._buildSpecSourceElements.Remove(e.CompileSpecificationOfHonor.BuildSpec);
      QualifiedName buildSpecSourceName = e.CompileSpecificationOfHonor.BuildSpec.BuildSpecSourceName;
      foreach (Envoy envoy in (IEnumerable<Envoy>) ((Element) this._project).GetDescendantsBreadthFirst().OfType<Envoy>())
      {
        CompilerService compilerService = CompilerServiceHelper.GetCompilerService(envoy);
        // Envoys without a compiler service skip invalidation but still have their messages
        // cleared on the next line.
        if (compilerService != null)
          CompilerService.Invalidate(compilerService.AssociatedEnvoy.GetCompilableEnvoyName(), buildSpecSourceName, compilerService.TargetCompiler, (string) null, false, this.AnyMocCompiler);
        CompilerService.ClearMessagesForDeletedUserBuildSpec(buildSpecSourceRemoved, envoy);
      }
    }

    /// <summary>
    /// The reference element is recorded before compiling so later removal can clear messages by
    /// it. The definition-load trigger for just the added specification runs inline on the host
    /// thread, or otherwise is queued as a UI-thread activity whose condition always returns true.
    /// </summary>
    private void HandleCompileSpecificationAdded(
      TargetCompiler compiler,
      TargetCompiler.CompileSpecificationEventArgs e)
    {
      Element buildSpecReferenceElement = this.GetBuildSpecReferenceElement(e.CompileSpecificationOfHonor.BuildSpec);
      this._buildSpecSourceElements[e.CompileSpecificationOfHonor.BuildSpec] = buildSpecReferenceElement;
      CompilerEventSource.Log.SemanticAnalysisInvalidated(e.CompileSpecificationOfHonor, "CompileSpecification added");
      Action onAddToImplicitCompileSpecsAction = (Action) (() => this.TriggerCompileRespectingDeferralCore((Func<CompileSpecification, bool>) (c => c == e.CompileSpecificationOfHonor), CompileInvalidationMode.DefinitionLoad, nameof (HandleCompileSpecificationAdded)));
      if (this.Host.CheckAccess())
      {
        onAddToImplicitCompileSpecsAction();
      }
      else
      {
        BasicActivity activity = new BasicActivity(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "Handle BuildSpec added in CompilerService", (Func<bool>) (() => true), onAddToImplicitCompileSpecsAction);
        ScheduledActivityManager.Enqueue((ScheduledActivity) activity);
      }
    }

    /// <summary>
    /// A null envoy is ignored.
    /// </summary>
    private static void ClearMessagesForDeletedUserBuildSpec(
      Element buildSpecSourceRemoved,
      Envoy envoy)
    {
      if (envoy == null)
        return;
      envoy.MessageScope.AllMessages.ClearByOriginatingSource(buildSpecSourceRemoved);
    }

    /// <summary>
    /// The output path symbol and the target compiler come from the given build spec, not from each
    /// dependency's own spec, so every iteration uses the same values. A missing output path is
    /// passed as an empty string.
    /// </summary>
    private static void InvalidateAllStaleDependencies(
      BuildSpec buildSpec,
      bool matchLVBitFile,
      IList<CompileSpecification> compileSpecs,
      IAnyMocCompiler anyMocCompiler,
      ITargetCompilerLookup targetCompilerLookup)
    {
      foreach (CompileSpecification compileSpecification in (IEnumerable<CompileSpecification>) compileSpecs)
      {
        Symbol symbol;
        buildSpec.TryGetSymbol(MultiTargetCompiler.BuildOutputPathKey, out symbol);
        CompilerService.Invalidate(compileSpecification.EnvoyName, compileSpecification.BuildSpec.BuildSpecSourceName, targetCompilerLookup.GetTargetCompilerByIdentity(buildSpec.TargetCompilerIdentity), symbol != null ? symbol.Value : string.Empty, matchLVBitFile, anyMocCompiler);
      }
    }

    /// <summary>
    /// Cache invalidation on modification date always runs, even when no target compiler is given.
    /// Callers are then invalidated by build spec source name, and with matchLVBitFile also by
    /// output path. A missing symbol counts as an empty string, so a value of "" matches specs that
    /// have no output path.
    /// </summary>
    private static void Invalidate(
      CompilableEnvoyName nameToInvalidate,
      QualifiedName buildSpecSourceName,
      TargetCompiler targetCompiler,
      string buildSpecSymbolValue,
      bool matchLVBitFile,
      IAnyMocCompiler anyMocCompiler)
    {
      anyMocCompiler.InvalidateCacheOnModDateChange(nameToInvalidate, (Func<CompileSpecification, bool>) (s => s.BuildSpec.BuildSpecSourceName == buildSpecSourceName));
      if (targetCompiler == null)
        return;
      if (!matchLVBitFile)
      {
        targetCompiler.InvalidateCallersOnSemanticChange(nameToInvalidate, (Func<CompileSpecification, bool>) (s => s.BuildSpec.BuildSpecSourceName == buildSpecSourceName));
      }
      else
      {
        targetCompiler.InvalidateCallersOnSemanticChange(nameToInvalidate, (Func<CompileSpecification, bool>) (s =>
        {
          Symbol symbol;
          s.BuildSpec.TryGetSymbol(MultiTargetCompiler.BuildOutputPathKey, out symbol);
          return s.BuildSpec.BuildSpecSourceName == buildSpecSourceName && (symbol == null ? string.Empty : symbol.Value) == buildSpecSymbolValue;
        }));
      }
    }

    /// <summary>
    /// The dependencies are turned into a list only when they are not one already, because they are
    /// enumerated twice. Invalidation happens synchronously, while message clearing is queued as an
    /// activity using the dependencies' envoy names.
    /// </summary>
    internal static void HandlePostCompileErrorClearing(
      EnvoyService envoyServices,
      IAnyMocCompiler anyMocCompiler,
      TargetCompiler compiler,
      BuildSpec buildSpec,
      IScheduledActivityManager activityManager,
      IEnumerable<CompileSpecification> oldDependencies,
      bool matchBitfile,
      ITargetCompilerLookup targetCompilerLookup)
    {
      IList<CompileSpecification> oldDependencyList = oldDependencies as IList<CompileSpecification> ?? (IList<CompileSpecification>) oldDependencies.ToList<CompileSpecification>();
      CompilerService.InvalidateAllStaleDependencies(buildSpec, matchBitfile, oldDependencyList, anyMocCompiler, targetCompilerLookup);
      activityManager.Enqueue((ScheduledActivity) new CompilerService.HandlePostCompileErrorClearingActivity(envoyServices, compiler, buildSpec, oldDependencyList.Select<CompileSpecification, CompilableEnvoyName>((Func<CompileSpecification, CompilableEnvoyName>) (dep => dep.EnvoyName)), matchBitfile));
    }

    internal static void HandlePostCompileErrorClearingInUI(
      TargetCompiler compiler,
      BuildSpec buildSpec,
      IEnumerable<CompilableEnvoyName> documents,
      Project project,
      Envoy envoyForScope,
      bool matchLVBitFile)
    {
      // The scope is the nearest IQualifiedScope at or above the resolved build spec source,
      // falling back to the envoy when the source does not resolve. A null scope means nothing is
      // cleared in either branch.
      IQualifiedScope scope = (CompilerService.ResolveBuildSpecSource(buildSpec, project) ?? (Element) envoyForScope).GetFirstSelfAndAncestorOfType<IQualifiedScope>();
      Element buildSpecSourceReferenceElement = CompilerService.GetBuildSpecSourceReferenceElement(buildSpec, project);
      if (!matchLVBitFile)
      {
        if (scope == null)
          return;
        CompilerService.ClearAllErrorsByOriginatingSource(documents, scope, buildSpecSourceReferenceElement);
      }
      else
      {
        if (scope == null)
          return;
        CompilerService.ClearAllErrorsByBuildSpec(documents, scope, buildSpec, buildSpecSourceReferenceElement);
      }
    }

    /// <summary>
    /// Documents are found without auto-resolving, and documents that cannot be found are skipped.
    /// </summary>
    private static void ClearAllErrorsByOriginatingSource(
      IEnumerable<CompilableEnvoyName> documentsToClear,
      IQualifiedScope scope,
      Element buildSpecSource)
    {
      foreach (CompilableEnvoyName documentToClear in documentsToClear)
      {
        Element element = (Element) scope.FindEnvoy(documentToClear, new ResolveOptions(AutoResolveModes.None));
        if (element != null)
          element.MessageScope.AllMessages.ClearByOriginatingSource(buildSpecSource);
      }
    }

    /// <summary>
    /// A message is cleared only when it is a compiler message whose build spec has an output path
    /// equal to the given build spec's and its originating source is the given element. A missing
    /// output path on the given spec counts as "". For a non-compiler message symbol1 stays null,
    /// so the &amp;&amp; stops before compilerMessage is dereferenced.
    /// </summary>
    private static void ClearAllErrorsByBuildSpec(
      IEnumerable<CompilableEnvoyName> documentsToClear,
      IQualifiedScope scope,
      BuildSpec buildSpec,
      Element buildSpecSource)
    {
      foreach (CompilableEnvoyName documentToClear in documentsToClear)
      {
        Element element = (Element) scope.FindEnvoy(documentToClear, new ResolveOptions(AutoResolveModes.None));
        element?.MessageScope.AllMessages.ClearBy((Func<IMessage, bool>) (message =>
        {
          FrontOrBackEndCompilerMessage compilerMessage = message as FrontOrBackEndCompilerMessage;
          Symbol symbol1 = (Symbol) null;
          Symbol symbol2 = (Symbol) null;
          if (compilerMessage != null)
          {
            compilerMessage.CompileSpecification.BuildSpec.TryGetSymbol(MultiTargetCompiler.BuildOutputPathKey, out symbol1);
            buildSpec.TryGetSymbol(MultiTargetCompiler.BuildOutputPathKey, out symbol2);
          }
          return symbol1 != null && symbol1.Value == (symbol2 == null ? string.Empty : symbol2.Value) && buildSpecSource == compilerMessage.OriginatingSource;
        }));
      }
    }

    /// <summary>
    /// Returns an empty string while the service is not in a valid state.
    /// </summary>
    private string GetAbsoluteQualifiedNameAsString()
    {
      string s = string.Empty;
      if (this.IsCompilerServiceInValidState)
        s = this.AssociatedEnvoy.MakeAbsoluteQualifiedName().ToUserVisibleString();
      return s;
    }

    /// <summary>
    /// The filter runs on the calling thread; the compile itself is queued as an activity that
    /// calls HandleInvalidatedBackEndCompileInUI.
    /// </summary>
    private void HandleInvalidatedBackEndCompile(
      TargetCompiler compiler,
      TargetCompiler.CacheInvalidationEventArgs e)
    {
      if (!this.NeedToEnqueueCompile(e))
        return;
      ScheduledActivityManager.Enqueue((ScheduledActivity) new CompilerService.HandleInvalidatedBackEndCompileActivity(this, compiler, e));
    }

    private void HandleInvalidatedBackEndCompileInUI(
      TargetCompiler compiler,
      TargetCompiler.CacheInvalidationEventArgs e)
    {
      // Under the properties lock, the work is dropped if the service is invalid, the target
      // compiler changed after the event was raised, eager compiling is off, or an immediate
      // trigger is in progress.
      lock (this._compilePropertiesLock)
      {
        if (!this.IsCompilerServiceInValidState || this._targetCompiler != compiler || !this.ShouldEagerCompile || this._inTriggerSemanticAnalysisAndCompileImmediately)
          return;
        // For each eager specification equal to the invalidated one, target-compile errors are
        // marked out of date. Only specifications with back-end compiling enabled get fresh tokens
        // and start an asynchronous compile, which is not awaited.
        foreach (KeyValuePair<CompileSpecification, EagerCompileInfo> p in this.CompileSpecificationsForEagerCompileWithDefault.Where<KeyValuePair<CompileSpecification, EagerCompileInfo>>((Func<KeyValuePair<CompileSpecification, EagerCompileInfo>, bool>) (eagerBuildSpec => eagerBuildSpec.Key == e.CompileSpecificationInvalidated)))
        {
          this.SetTargetCompileErrorsOutOfDate(p.Key);
          if (p.Value.DoBackEndCompile)
          {
            p.Value.InitializeTokensForCompile();
            EagerCompileInfo compileInfo = p.Value;
            this.CompileAsync(p.Key, compileInfo.BuildSpecSource, compileInfo.CancelToken, compileInfo.ProgressToken, this.AssociatedEnvoy.AssociatedWorkerPriority).IgnoreAwait("HandleInvalidatedBackEndCompileInUI");
          }
        }
      }
    }

    /// <summary>
    /// Returns false early when the update is not stale, the service is valid and the worker
    /// priority is Priority2 or lower. Otherwise it enqueues only if the service is valid, the
    /// specification is not already compiling and the event is not for an invalidated document. So
    /// a priority above Priority2 can enqueue even without a stale update.
    /// </summary>
    private bool NeedToEnqueueCompile(TargetCompiler.CacheInvalidationEventArgs e)
    {
      if (!e.IsStaleUpdated && !(!this.IsCompilerServiceInValidState | this.AssociatedEnvoy.AssociatedWorkerPriority > AsyncTaskPriority.Priority2))
        return false;
      return this.IsCompilerServiceInValidState && !e.IsBeingCompiled && !e.IsInvalidatedDocument;
    }

    public void DirtyDocumentDueToTargetOrBuildSpecChange()
    {
      this.TriggerCompileRespectingDeferral(CompileInvalidationMode.InvalidateCompile, nameof (DirtyDocumentDueToTargetOrBuildSpecChange));
    }

    /// <summary>
    /// Built once, and only when a target compiler exists and the envoy has a name; the cached pair
    /// is returned as is after that. The default specification always gets semantic analysis, and
    /// it gets a back-end compile only when the target compiler reports its default build spec as
    /// eager for the runtime type.
    /// </summary>
    internal KeyValuePair<CompileSpecification, EagerCompileInfo> DefaultCompileInfo
    {
      get
      {
        if (this._defaultCompileInfo.Key == (CompileSpecification) null && this.TargetCompiler != null && !this.AssociatedEnvoy.Name.IsEmpty)
        {
          Log.Assert(1293400124U, !((Element) this.AssociatedEnvoy).IsDetachedOrDetaching(), "Should not try to initialize DefaultCompileInfo during Detach()");
          IReadOnlySymbolTable symbolTable = this.AssociatedEnvoy.ComputeSymbolTable();
          bool defaultCompileSpecEager = this.TargetCompiler.IsDefaultBuildSpecEager(this.MocPlugin.GetRuntimeType(symbolTable));
          CompilableDefinitionName nameToInvalidate = this.AssociatedEnvoy.GetCompilableDefinitionName();
          BuildSpec defaultBuildSpec = this.TargetCompiler.CreateDefaultBuildSpec(nameToInvalidate, symbolTable);
          CompileSpecification key = new CompileSpecification(nameToInvalidate, defaultBuildSpec);
          EagerCompileInfo eagerCompileInfo = new EagerCompileInfo(new ProgressToken(nameof (DefaultCompileInfo)), this.ResolveBuildSpecSource(defaultBuildSpec), true, defaultCompileSpecEager);
          this._defaultCompileInfo = new KeyValuePair<CompileSpecification, EagerCompileInfo>(key, eagerCompileInfo);
        }
        return this._defaultCompileInfo;
      }
    }

    /// <summary>
    /// Null while the default compile info cannot yet be built.
    /// </summary>
    public BuildSpec DefaultBuildSpec => this.DefaultCompileInfo.Key?.BuildSpec;

    public CompileSpecification DefaultCompileSpecification => this.DefaultCompileInfo.Key;

    /// <summary>
    /// Order: the default first, then the target compiler's eager specifications, then
    /// trust-requested specifications that are neither the default nor already in the compiler's
    /// list. The result is materialized with ToList. It is empty without a target compiler.
    /// </summary>
    internal IEnumerable<KeyValuePair<CompileSpecification, EagerCompileInfo>> CompileSpecificationsForEagerCompileWithDefault
    {
      get
      {
        if (this.TargetCompiler == null)
          return Enumerable.Empty<KeyValuePair<CompileSpecification, EagerCompileInfo>>();
        IEnumerable<KeyValuePair<CompileSpecification, EagerCompileInfo>> second = this.GetRequestTrustedCompileSpecificationsForEagerCompile().Where<KeyValuePair<CompileSpecification, EagerCompileInfo>>((Func<KeyValuePair<CompileSpecification, EagerCompileInfo>, bool>) (additionalItem => this.DefaultCompileInfo.Key != additionalItem.Key && !this.TargetCompiler.CompileSpecificationsForEagerCompile.Any<KeyValuePair<CompileSpecification, EagerCompileInfo>>((Func<KeyValuePair<CompileSpecification, EagerCompileInfo>, bool>) (compileInfo => compileInfo.Key == additionalItem.Key))));
        return new[] { this.DefaultCompileInfo }
          .Concat(this.TargetCompiler.CompileSpecificationsForEagerCompile.Select(p => new KeyValuePair<CompileSpecification, EagerCompileInfo>(p.Key, p.Value)))
          .Concat(second)
          .ToList();
      }
    }

    /// <summary>
    /// Trust-requested specifications get semantic analysis only and no back-end compile.
    /// </summary>
    private IEnumerable<KeyValuePair<CompileSpecification, EagerCompileInfo>> GetRequestTrustedCompileSpecificationsForEagerCompile() => this.SemanticAnalysisScheduler.GetAssociatedTrustRequestCompileSpecifications(this.AssociatedEnvoy.GetCompilableEnvoyName()).Select<CompileSpecification, KeyValuePair<CompileSpecification, EagerCompileInfo>>(new Func<CompileSpecification, KeyValuePair<CompileSpecification, EagerCompileInfo>>(this.CreateEagerCompileInfoPairForRequestTrustedCompileSpecification));

    private KeyValuePair<CompileSpecification, EagerCompileInfo> CreateEagerCompileInfoPairForRequestTrustedCompileSpecification(
      CompileSpecification compileSpecification)
    {
      return new KeyValuePair<CompileSpecification, EagerCompileInfo>(compileSpecification, new EagerCompileInfo(new ProgressToken(nameof (CreateEagerCompileInfoPairForRequestTrustedCompileSpecification)), buildSpecSource: this.ResolveBuildSpecSource(compileSpecification.BuildSpec), doSemanticAnalysis: true, doBackEndCompile: false));
    }

    /// <summary>
    /// Thin wrapper; CallerMemberName records the calling member for the trigger's event logging.
    /// </summary>
    protected void TriggerSemanticAnalysisAndCompile(
      CompileInvalidationMode compileMode,
      [CallerMemberName] string callerName = null)
    {
      this.TriggerCompileRespectingDeferral(compileMode, callerName);
    }

    /// <summary>
    /// By operator precedence this is (any filter &amp;&amp; is default) || any filter matches. The
    /// default specification is therefore invalidated whenever at least one filter exists, while
    /// others need a filter to accept them. With no filters, nothing is invalidated.
    /// </summary>
    private bool ShouldInvalidateCompileSpecification(
      KeyValuePair<CompileSpecification, EagerCompileInfo> eagerCompileSpecification,
      IEnumerable<Func<CompileSpecification, bool>> filters)
    {
      return filters.Any<Func<CompileSpecification, bool>>() && eagerCompileSpecification.Key == this.DefaultCompileSpecification || filters.Any<Func<CompileSpecification, bool>>((Func<Func<CompileSpecification, bool>, bool>) (f => f(eagerCompileSpecification.Key)));
    }

    private void InvalidateAndTriggerSemanticAnalysisAndCompileImmediately(
      CompileFilters filters,
      AsyncTaskPriorityToken priority)
    {
      // A missing envoy counts as a scratch project, so no compile is started.
      bool flag = this.AssociatedEnvoy?.Project.IsScratchProject ?? true;
      if (this.Host.IsDisposed || CompilerDeveloperSettings.SkipCompile | flag || !this.IsCompilerServiceInValidState)
        return;
      // Running compiles are cancelled and invalidated before the new trigger, so results for the
      // same filters from the earlier run are not kept.
      this._invalidator.CancelAndInvalidateCompile(filters);
      this.TriggerSemanticAnalysisAndCompileImmediately(filters, priority);
    }
  }
}
