/*
 * Coordinates semantic analysis for one project. Callers ask for a compile specification to become
 * IsTrusted in the semantic cache and get back a task. That task completes when the cache reports
 * the change, or is cancelled when the caller's token fires, the envoy goes away or the scheduler
 * detaches. Requests run in the background: resolve the envoy, ask the compiler to analyse stale
 * entries, then repeat over dependencies. Per-specification priority critical sections serialize
 * analysis and are boosted when a higher-priority awaiter appears. Wherever this class holds both,
 * the semantic cache write lock is taken before its own dictionary locks, and nothing works until
 * OnAttached has wired up the cache service and compiler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
	internal sealed class SemanticAnalysisScheduler : EnvoyService, ISemanticAnalysisScheduler
	{
		/// <summary>
		/// Interface view of the same object as CompileSemanticCache, so it becomes null together
		/// with it after OnDetaching; the null-conditional uses rely on that.
		/// </summary>
		private ISemanticCache SemanticCache => CompileSemanticCache;

		// This class maintains the lifetime of the CompileSemanticCache but it doesn't manage the lifetimes of the ISemanticCache implementations which
		// have different IDeveloperProject backings
		private CompileSemanticCache CompileSemanticCache { get; set; }

		/// <summary>
		/// Set in OnAttached and nulled in OnDetaching. Methods that can run after a detach copy it
		/// into a local first, so the local they use cannot become null between the check and the
		/// call.
		/// </summary>
		private ISemanticCacheService SemanticCacheService { get; set; }
		/// <summary>
		/// Evaluated on every read, so it follows the attached service and throws
		/// NullReferenceException once SemanticCacheService has been nulled.
		/// </summary>
		private ICompileSharedLookupTables SharedLookupTables => SemanticCacheService.SharedLookupTables;
		private AnyMocCompiler AnyMocCompiler { get; set; }

		/// <summary>
		/// Casting to the interface lets the class call its own explicitly implemented members,
		/// such as OnEnvoyResolved and GetMaxRequestedPriorityOrCurrentPriority.
		/// </summary>
		private ISemanticAnalysisScheduler Internal => this;

		/// <summary>
		/// True only between OnAttached and OnDetaching with every dependency present and a handler
		/// installed. Many methods check it again after taking the write lock or resuming from an
		/// await, because a detach can happen in between.
		/// </summary>
		private bool IsValid
		{
			get
			{
				return !IsDisposed
					&& AssociatedEnvoy != null
					&& CompileSemanticCache != null
					&& SemanticCacheService != null
					&& AnyMocCompiler != null
					&& RequestTrustedHandler != null;
			}
		}

		/// <summary>
		/// Invoked at the start of every RequestAndWaitForTrustedAsync and after every completed
		/// analysis. It defaults to StandardRequestTrustedHandler, and a null value makes IsValid
		/// false.
		/// </summary>
		private Action<CompileSpecification, ProgressToken> RequestTrustedHandler { get; set; }

		/// <remarks>Internal for test access.</remarks>
		internal void UpdateRequestTrustedHandler(Action<CompileSpecification, ProgressToken> handler)
		{
			// No null check: passing null makes IsValid false, so most operations return early,
			// while RequestAndWaitForTrustedAsync would then fail when it invokes the handler.
			RequestTrustedHandler = handler;
		}

		/// <summary>
		/// One critical section and priority record per specification, guarded by locking the
		/// dictionary itself. Entries are created on first need and never removed, not even in
		/// OnDetaching, so a recorded maximum priority outlives the work that set it.
		/// </summary>
		private readonly Dictionary<CompileSpecification, SemanticAnalysisLockWithPriority> _semanticAnalysisLocksWithPriorities =
			new Dictionary<CompileSpecification, SemanticAnalysisLockWithPriority>();
		/// <summary>
		/// Per envoy name, the specifications whose trusted state has been requested. Membership
		/// decides whether a request is a first request, and whether a caller counts as a requester
		/// in OnEnvoyResolved. Guarded by locking the dictionary.
		/// </summary>
		private readonly Dictionary<CompilableEnvoyName, TrustedRequestsForOneEnvoy> _trustedRequests =
			new Dictionary<CompilableEnvoyName, TrustedRequestsForOneEnvoy>();
		/// <summary>
		/// Progress tracking for specifications that are not yet IsTrusted. It is cleared entirely
		/// on detach, per envoy on envoy detach or default build spec change, and per specification
		/// when it becomes IsTrusted.
		/// </summary>
		private readonly TrustedProgressTokenManager _progressTokenManager = new TrustedProgressTokenManager();
		/// <summary>
		/// Pending awaiters keyed by specification. NotifyIsTrusted completes them; cancellation
		/// goes through TryRemove or ReadAndRemove, and SetCancelled runs only on the callbacks
		/// those calls hand back.
		/// </summary>
		private readonly TrustedCallbackMap _trustedCallbacks = new TrustedCallbackMap();
		/// <summary>
		/// Guarded by locking the dictionary. Values only advance NotRun, then Completed, then
		/// CompletedAndIsTrusted, as enforced by TryUpdateSemanticAnalysisHistoryState.
		/// </summary>
		private readonly Dictionary<CompileSpecification, SemanticAnalysisHistoryState> _semanticAnalysisHistoryStates =
			new Dictionary<CompileSpecification, SemanticAnalysisHistoryState>();

		/// <summary>
		/// Starts true, so calls that arrive before OnAttached hit the IsDisposed checks and return
		/// early instead of touching null services.
		/// </summary>
		private bool IsDisposed { get; set; } = true;

		internal SemanticAnalysisScheduler()
		{
			// Installed at construction so the handler already exists before attach; IsValid then
			// becomes true as soon as OnAttached assigns the services.
			RequestTrustedHandler = StandardRequestTrustedHandler;
		}

		protected override void OnAttached(Envoy associatedEnvoy)
		{
			base.OnAttached(associatedEnvoy);
			SemanticCacheService = associatedEnvoy.Project.GetSemanticCacheService();
			// The cast requires the project's semantic cache to be a CompileSemanticCache; any
			// other implementation throws InvalidCastException here, before IsDisposed is cleared.
			CompileSemanticCache = (CompileSemanticCache)SemanticCacheService.SemanticCache;
			// This registration is the only route by which awaiters learn that their specification
			// became IsTrusted; see OnSemanticCacheEntryStateChanged.
			SemanticCache.RegisterForStateChanges(OnSemanticCacheEntryStateChanged);

			AnyMocCompiler = associatedEnvoy.Project.GetAnyMocCompiler();
			AnyMocCompiler.SetLocallyCachedSemanticAnalysisScheduler(this);

			// Cleared last, so IsValid stays false until every dependency above has been assigned.
			IsDisposed = false;
		}

		private void OnSemanticCacheEntryStateChanged(CompileSpecification compileSpecification, SemanticCacheEntryStateChangedReason reason)
		{
			// Only the IsTrusted reason is acted on; every other state-change reason is ignored.
			if (reason == SemanticCacheEntryStateChangedReason.IsTrusted)
			{
				NotifyIsTrusted(compileSpecification);
			}
		}
		protected override void OnDetaching(Envoy associatedEnvoy)
		{
			// Set first, so concurrent callers checking IsDisposed or IsValid bail out while
			// teardown proceeds.
			IsDisposed = true;

			AnyMocCompiler?.SetLocallyCachedSemanticAnalysisScheduler(null);
			AnyMocCompiler = null;

			// The method group creates a delegate equal to the one registered in OnAttached,
			// because delegates with the same method and target compare equal, so unregistration
			// matches.
			SemanticCache?.UnregisterForStateChanges(OnSemanticCacheEntryStateChanged);
			SemanticCacheService = null;
			CompileSemanticCache = null;

			// Runs after the services are nulled; it touches only the scheduler's own collections,
			// and every pending awaiter ends cancelled.
			CancelAndClearAllTrustRequests();
			lock (_semanticAnalysisHistoryStates)
			{
				// Clearing history means a later attach starts every specification from NotRun
				// again.
				_semanticAnalysisHistoryStates.Clear();
			}
			base.OnDetaching(associatedEnvoy);
		}

		public Task RequestAndWaitForTrustedAsync(CompileSpecification compileSpecification, [CallerMemberName] string callerName = nameof(RequestAndWaitForTrustedAsync))
		{
			// Uses a fresh CompileCancellationToken that no other code holds, and reports no
			// progress.
			return RequestAndWaitForTrustedAsync(compileSpecification, new CompileCancellationToken(), null, callerName);
		}

		public Task RequestAndWaitForTrustedAsync(
			CompileSpecification compileSpecification,
			CompileCancellationToken cancellationToken,
			ProgressToken progressToken,
			[CallerMemberName] string callerName = nameof(RequestAndWaitForTrustedAsync))
		{
			Verifier.VerifyArgumentIsNotNull(compileSpecification, nameof(compileSpecification));
			// After detach the task completes immediately even though the specification is not
			// IsTrusted; the task alone does not tell the caller which case happened.
			if (IsDisposed)
			{
				return AsyncHelpers.CompletedTask;
			}
			// The handler runs even when the entry is already IsTrusted, so
			// StandardRequestTrustedHandler still walks the dependencies in the background.
			RequestTrustedHandler(compileSpecification, progressToken);
			using (SemanticCacheService.AcquireSemanticCacheWriteLock())
			{
				// The IsTrusted check and the registration of the awaiter both happen under the
				// same write lock.
				if (SemanticCache[compileSpecification].IsTrusted)
				{
					return AsyncHelpers.CompletedTask;
				}
				return AddOrCreateCallbackToNotifyWhenTrustedAndBoostPriorityAsync(compileSpecification, cancellationToken, callerName);
			}
		}

		/// <summary>
		/// Adds the specification to the shared lookup tables, which CancelTrustRequests and
		/// OnEnvoyResolved later search by name. It wires two events: a rise in the consumer's
		/// priority boosts this specification and its dependencies, and cancellation of the token
		/// removes and cancels the awaiter.
		/// </summary>
		private Task AddOrCreateCallbackToNotifyWhenTrustedAndBoostPriorityAsync(CompileSpecification compileSpecification, CompileCancellationToken cancellationToken, string callerName)
		{
			SharedLookupTables.AddCompileSpecificationToCache(compileSpecification);
			var trustedCallback = new TrustedCallbackWithCancellation(cancellationToken, callerName);
			trustedCallback.TaskCompletionSource.ConsumerPriorityChanged += (sender, e) =>
			{
				BoostSemanticAnalysisPriorityForNewAwaiter(compileSpecification, e.NewPriority);
			};
			_trustedCallbacks.Add(compileSpecification, trustedCallback);
			cancellationToken.Canceled += (sender, e) =>
			{
				CancelTrustedCallback(compileSpecification, trustedCallback);
			};
			// The returned task completes through NotifyIsTrusted, or is cancelled by the token,
			// CancelTrustRequests or CancelAndClearAllTrustRequests.
			return trustedCallback.TaskCompletionSource.WaitForComplete();
		}

		private void CancelTrustedCallback(CompileSpecification compileSpecification, TrustedCallbackWithCancellation callBackToCancel)
		{
			// Does nothing when the callback was already removed, for example because
			// NotifyIsTrusted completed it first.
			if (_trustedCallbacks.TryRemove(compileSpecification, callBackToCancel))
			{
				callBackToCancel.TaskCompletionSource.SetCancelled();
			}
		}

		private void BoostSemanticAnalysisPriorityForNewAwaiter(CompileSpecification compileSpecification, AsyncTaskPriorityToken awaiterPriority)
		{
			if (IsDisposed)
			{
				return;
			}
			// The write lock is taken before the priorities lock because the recursion reads
			// dependency lists from the semantic cache.
			using (SemanticCacheService.AcquireSemanticCacheWriteLock())
			{
				lock (_semanticAnalysisLocksWithPriorities)
				{
					BoostSemanticAnalysisPriorityRecursive(compileSpecification, awaiterPriority);
				}
			}
		}

		/// <summary>
		/// The caller must hold the _semanticAnalysisLocksWithPriorities lock. A new entry starts
		/// at the priority of the current context.
		/// </summary>
		private SemanticAnalysisLockWithPriority GetOrCreateSemanticAnalysisLockWithPriority(CompileSpecification compileSpecification)
		{
			if (!_semanticAnalysisLocksWithPriorities.TryGetValue(compileSpecification, out var lockWithPriority))
			{
				lockWithPriority = new SemanticAnalysisLockWithPriority();
				_semanticAnalysisLocksWithPriorities[compileSpecification] = lockWithPriority;
			}
			return lockWithPriority;
		}

		/// <summary>
		/// Recursion stops at any specification whose recorded maximum is already at least the
		/// requested priority, which also ends cycles. Example: A depends on B and B on A, and A is
		/// boosted to a higher priority: A is raised, B is raised, and the return to A fails the
		/// strict comparison and stops.
		/// </summary>
		private void BoostSemanticAnalysisPriorityRecursive(CompileSpecification compileSpecification, AsyncTaskPriorityToken requestedPriority)
		{
			if (BoostSemanticAnalysisPriorityIfNecessary(compileSpecification, requestedPriority))
			{
				BoostSemanticAnalysisPriorityOnDependencies(compileSpecification, requestedPriority);
			}
		}

		private bool BoostSemanticAnalysisPriorityIfNecessary(CompileSpecification compileSpecification, AsyncTaskPriorityToken requestedPriority)
		{
			var lockWithPriority = GetOrCreateSemanticAnalysisLockWithPriority(compileSpecification);
			bool boosted = false;
			// The comparison is strict, so an equal priority is not a boost and does not recurse.
			if (requestedPriority.Priority > lockWithPriority.MaxRequestedPriority)
			{
				lockWithPriority.MaxRequestedPriority = requestedPriority.Priority;
				boosted = true;
				// A boost waiter is scheduled only while a worker is waiting for or holding this
				// section; otherwise the maximum is only recorded and applied when a worker enters
				// through BoostSemanticAnalysisPriorityForEnteringCriticalSection.
				if (lockWithPriority.WaitForTurnRefCount > 0)
				{
					BoostSemanticAnalysisPriority(lockWithPriority.Lock, requestedPriority.Priority);
				}
			}
			return boosted;
		}

		private void BoostSemanticAnalysisPriorityOnDependencies(CompileSpecification compileSpecification, AsyncTaskPriorityToken requestedPriority)
		{
			// The caller holds the write lock, which protects this cache read.
			foreach (var dependency in SemanticCache[compileSpecification].AllDependencyCompileSpecifications)
			{
				BoostSemanticAnalysisPriorityRecursive(dependency, requestedPriority);
			}
		}

		/// <summary>
		/// Disposing the result releases the section, logs the stop and decrements the ref count,
		/// so each successful call needs exactly one dispose to keep WaitForTurnRefCount balanced.
		/// </summary>
		async Task<IDisposable> ISemanticAnalysisScheduler.WaitForTurnToDoSemanticAnalysisAsync(CompileSpecification compileSpecification)
		{
			PriorityCriticalSection semanticAnalysisLock;
			lock (_semanticAnalysisLocksWithPriorities)
			{
				var lockWithPriority = GetOrCreateSemanticAnalysisLockWithPriority(compileSpecification);
				semanticAnalysisLock = lockWithPriority.Lock;
				// Incremented before awaiting, so a boost that arrives while this worker waits
				// sees a positive count and schedules its waiter.
				lockWithPriority.WaitForTurnRefCount++;
			}
			var disposableLock = await semanticAnalysisLock.WaitForTurnAsync("WaitForTurnToDoSemanticAnalysisAsync");
			try
			{
				CompilerEventSource.Log.CriticalSectionStart(semanticAnalysisLock.UniqueIdentifier, compileSpecification, "WaitForTurnToDoSemanticAnalysisAsync");
				// A higher priority requested before entry is applied now, because it was only
				// recorded while no worker was counted.
				BoostSemanticAnalysisPriorityForEnteringCriticalSection(semanticAnalysisLock, compileSpecification);
			}
			catch (Exception)
			{
				// Releases the section before rethrowing, so a failure in logging or boosting does
				// not leave it held.
				disposableLock.Dispose();
				throw;
			}
			return new DisposeAction(() =>
			{
				// The finally block ensures the stop event and the ref count decrement run even if
				// releasing the section throws.
				try
				{
					disposableLock.Dispose();
				}
				finally
				{
					CompilerEventSource.Log.CriticalSectionStop(semanticAnalysisLock.UniqueIdentifier, compileSpecification);
					DecreaseSemanticAnalysisRefCount(compileSpecification);
				}
			});
		}

		private void DecreaseSemanticAnalysisRefCount(CompileSpecification compileSpecification)
		{
			lock (_semanticAnalysisLocksWithPriorities)
			{
				if (_semanticAnalysisLocksWithPriorities.TryGetValue(compileSpecification, out var lockWithPriority))
				{
					// The entry is kept even at zero, so later boosts still find the recorded
					// maximum.
					lockWithPriority.WaitForTurnRefCount--;
				}
			}
		}

		Task ISemanticAnalysisScheduler.WaitForSemanticAnalysisTasksToCompleteAsync(TargetCompilerIdentity targetCompilerIdentity)
		{
			// The snapshot is taken under the dictionary lock, and the waits happen outside it;
			// sections created after the snapshot are not waited on.
			IReadOnlyList<PriorityCriticalSection> GetLocksOfTarget()
			{
				lock (_semanticAnalysisLocksWithPriorities)
				{
					return _semanticAnalysisLocksWithPriorities
						.Where(kvp => kvp.Key.BuildSpec.TargetCompilerIdentity.Equals(targetCompilerIdentity))
						.Select(kvp => kvp.Value.Lock)
						.ToList();
				}
			}

			var waitTasks = new List<Task>();
			foreach (var criticalSection in GetLocksOfTarget())
			{
				waitTasks.Add(WaitForCriticalSectionAsync(criticalSection));
			}
			// With no matching sections, WhenAll over an empty list completes at once; otherwise
			// it completes once each matched section has granted and released one turn.
			return Task.WhenAll(waitTasks);
		}

		IEnumerable<CompileSpecification> ISemanticAnalysisScheduler.GetAssociatedTrustRequestCompileSpecifications(CompilableEnvoyName envoyName)
		{
			lock (_trustedRequests)
			{
				if (_trustedRequests.TryGetValue(envoyName, out var trustedRequestsOfEnvoy))
				{
					// Returns a copy so callers can enumerate without holding _trustedRequests; an
					// unknown envoy yields an empty sequence.
					return trustedRequestsOfEnvoy.Items.ToList();
				}
				return Enumerable.Empty<CompileSpecification>();
			}
		}

		private void BoostSemanticAnalysisPriorityForEnteringCriticalSection(PriorityCriticalSection semanticAnalysisLock, CompileSpecification compileSpecification)
		{
			var currentPriority = CompilerAsyncHelpers.CurrentPriority;
			var maxPriority = Internal.GetMaxRequestedPriorityOrCurrentPriority(compileSpecification, currentPriority);
			// Only boosts upward; if the current context already runs at the recorded maximum or
			// above, nothing is scheduled.
			if (maxPriority.Priority > currentPriority)
			{
				BoostSemanticAnalysisPriority(semanticAnalysisLock, maxPriority.Priority);
			}
		}

		/// <summary>
		/// Returns the higher of the given priority and the recorded maximum, or the given priority
		/// unchanged when no entry exists; unlike GetOrCreate it never adds an entry.
		/// </summary>
		AsyncTaskPriorityToken ISemanticAnalysisScheduler.GetMaxRequestedPriorityOrCurrentPriority(CompileSpecification compileSpecification, AsyncTaskPriorityToken currentPriority)
		{
			lock (_semanticAnalysisLocksWithPriorities)
			{
				var priority = currentPriority;
				if (_semanticAnalysisLocksWithPriorities.TryGetValue(compileSpecification, out var lockWithPriority))
				{
					priority = AsyncTaskPriorityHelpers.MaxPriority(currentPriority, lockWithPriority.MaxRequestedPriority);
				}
				return priority;
			}
		}

		/// <summary>
		/// A boost queues a background activity at the requested priority that waits for a turn on
		/// the section and releases it the moment it is granted; the activity's task is not
		/// awaited.
		/// </summary>
		private void BoostSemanticAnalysisPriority(PriorityCriticalSection semanticAnalysisLock, AsyncTaskPriority requestedPriority)
		{
			if (!IsValid)
			{
				return;
			}
			Project.ScheduledActivityManager.RunBackgroundActivityAsync(
				requestedPriority,
				"boost semantic analysis priority",
				async () =>
				{
					// Checked again inside the activity because it may run after the scheduler has
					// detached.
					if (!IsValid)
					{
						return;
					}
					(await semanticAnalysisLock.WaitForTurnAsync("BoostSemanticAnalysisPriority")).Dispose();
				}).IgnoreAwait();
		}

		private void CancelTrustRequests(CompilableEnvoyName envoyName)
		{
			using (SemanticCacheService.AcquireSemanticCacheWriteLock())
			{
				// The Where keeps only specifications whose EnvoyName is equal to the given name,
				// and ToList snapshots them before any callbacks are removed. Request sets and
				// progress tracking are left as they are here.
				var compileSpecificationsOfName = SharedLookupTables.GetAllCompileSpecificationsWithName(envoyName).Where(key => key.EnvoyName == envoyName).ToList();
				foreach (var compileSpecification in compileSpecificationsOfName)
				{
					foreach (var callback in _trustedCallbacks.ReadAndRemoveByCompileSpecification(compileSpecification))
					{
						callback.TaskCompletionSource.SetCancelled();
					}
				}
			}
		}

		private void CancelAndClearAllTrustRequests()
		{
			lock (_trustedRequests)
			{
				_trustedRequests.Clear();
			}
			foreach (var callbacksOfSpecification in _trustedCallbacks.ReadAndRemoveAll())
			{
				foreach (var callback in callbacksOfSpecification.Value)
				{
					callback.TaskCompletionSource.SetCancelled();
				}
			}
			// Progress tokens are cleared after the awaiters have been cancelled.
			_progressTokenManager.Clear();
		}

		Task ISemanticAnalysisScheduler.OnSemanticAnalysisFailedAsync(CompileSpecification compileSpecification, CompileCancellationToken cancelToken)
		{
			return OnSemanticAnalysisFailedAsync(compileSpecification, cancelToken);
		}

		/// <summary>
		/// The stop conditions are checked at each suspension point: before switching to the UI
		/// context, after resuming and after taking the write lock, because a detach or an envoy
		/// resolution, which cancels the token, can happen in between. When none of them applies,
		/// the entry is marked trusted but missing instead of being left pending.
		/// </summary>
		private async Task OnSemanticAnalysisFailedAsync(CompileSpecification compileSpecification, CompileCancellationToken cancelToken)
		{
			if (SemanticCacheService == null || cancelToken.IsCancellationRequested)
			{
				return;
			}
			await Project.ScheduledActivityManager.ContinueOnUI("OnSemanticAnalysisFailedAsync");
			if (SemanticCacheService == null || cancelToken.IsCancellationRequested)
			{
				return;
			}
			using (SemanticCacheService.AcquireSemanticCacheWriteLock())
			{
				if (cancelToken.IsCancellationRequested)
				{
					return;
				}
				// Mark the entry as trusted but missing.
				if (IsValid)
				{
					SemanticCache?.UpdateCacheEntryToTrustedButMissing(compileSpecification);
				}
			}
		}

		void ISemanticAnalysisScheduler.OnEnvoyResolved(CompilableEnvoyName envoyName)
		{
			// Cancels the envoy's missing-compiler token, so a pending failure path in
			// StandardRequestTrustedHandlerAsync returns without marking the entry. This creates
			// an empty record even for envoys that were never requested.
			lock (_trustedRequests)
			{
				var trustedRequestsOfEnvoy = GetOrCreateTrustedRequests(envoyName);
				trustedRequestsOfEnvoy.OnEnvoyResolved();
			}
			// Local copy, so a concurrent detach cannot null the service between the check and
			// acquiring the lock.
			var semanticCacheService = SemanticCacheService;
			if (semanticCacheService != null)
			{
				using (semanticCacheService.AcquireSemanticCacheWriteLock())
				{
					if (!IsValid)
					{
						return;
					}
					// Specifications of this name are re-requested only when one of their callers
					// has itself been requested.
					foreach (var compileSpecification in GetAllCompileSpecificationsThatHaveCallerThatRequestedTrusted(envoyName))
					{
						// Invalidation comes first so that RequestTrustedSemanticSignature then
						// sees the entry as stale and asks for analysis.
						InvalidateSemanticCacheEntryIfTrustedButInvalid(compileSpecification);
						// Passing true walks the dependencies even when the specification is
						// already in the request set.
						RequestTrustedSemanticSignature(compileSpecification, progressToken: null, alwaysRequestTrustedOnImmediateDependencies: true);
					}
				}
			}
		}

		void ISemanticAnalysisScheduler.OnEnvoyDetach(CompilableEnvoyName envoyName)
		{
			// Project may close while semantic analysis is running so we may have a callback to EnvoyDetach that occurs after the context is destroyed.
			if (!IsValid)
			{
				return;
			}
			TrustedRequestsForOneEnvoy trustedRequestsOfEnvoy;
			lock (_trustedRequests)
			{
				if (_trustedRequests.TryGetValue(envoyName, out trustedRequestsOfEnvoy))
				{
					_trustedRequests.Remove(envoyName);
				}
			}

			// The _trustedRequests lock is released before CancelTrustRequests takes the write
			// lock, keeping the write lock outermost.
			CancelTrustRequests(envoyName);
			if (trustedRequestsOfEnvoy != null)
			{
				_progressTokenManager.ClearTrustedProgressTracking(trustedRequestsOfEnvoy.Items);
			}
		}

		private void StandardRequestTrustedHandler(CompileSpecification compileSpecification, ProgressToken progressToken)
		{
			// Fire-and-forget; the user-visible name in the reason labels the background activity.
			RunStandardRequestTrustedHandlerInBackground(compileSpecification, progressToken, $"Request trusted for {compileSpecification.EnvoyName.QualifiedName.ToUserVisibleString()}", true);
		}

		/// <summary>
		/// Returns silently, dropping the request, when there is no project or activity manager, or
		/// when the activity manager returns no task.
		/// </summary>
		private void RunStandardRequestTrustedHandlerInBackground(CompileSpecification compileSpecification, ProgressToken progressToken, string reason, bool alwaysRequestTrustedOnImmediateDependencies)
		{
			var project = Project;
			if (project == null)
			{
				return;
			}
			var scheduledActivityManager = project.ScheduledActivityManager;
			if (scheduledActivityManager == null)
			{
				return;
			}
			var task = scheduledActivityManager.RunBackgroundActivityAsync(
				reason,
				() => StandardRequestTrustedHandlerAsync(compileSpecification, progressToken, alwaysRequestTrustedOnImmediateDependencies));
			if (task == null)
			{
				return;
			}
			task.IgnoreAwait();
		}

		private async Task StandardRequestTrustedHandlerAsync(CompileSpecification compileSpecification, ProgressToken progressToken, bool alwaysRequestTrustedOnImmediateDependencies)
		{
			// Requests for names with a subscope are not supported.  Ignore those requests.
			if (compileSpecification.Name.HasSubscope)
			{
				return;
			}

			// On failure, the token is taken before the second resolution attempt. An
			// OnEnvoyResolved that arrives after that cancels the token, so
			// OnSemanticAnalysisFailedAsync returns without marking the entry; the success path
			// after the retry makes no request here.
			if (await TryResolveAndAttachCompilerServiceAsync(compileSpecification))
			{
				RequestTrustedSemanticSignature(compileSpecification, progressToken, alwaysRequestTrustedOnImmediateDependencies);
			}
			else
			{
				// It's possible that the envoy will be resolved after this request.  The token is canceled when the envoy gets resolved.
				var handleMissingCompilerServiceCancelToken = GetHandleMissingCompilerServiceCancellationToken(compileSpecification);
				if (!await TryResolveAndAttachCompilerServiceAsync(compileSpecification))
				{
					await OnSemanticAnalysisFailedAsync(compileSpecification, handleMissingCompilerServiceCancelToken);
				}
			}
		}

		/// <summary>
		/// The source is created lazily and lives until the next OnEnvoyResolved for the name, so
		/// every failed request in between shares one token.
		/// </summary>
		private CompileCancellationToken GetHandleMissingCompilerServiceCancellationToken(CompileSpecification compileSpecification)
		{
			lock (_trustedRequests)
			{
				return GetOrCreateTrustedRequests(compileSpecification.EnvoyName).HandleMissingCompilerServiceCancellationToken;
			}
		}

		/// <summary>
		/// Only queries: returns true when some resolved envoy in a valid state matches the exact
		/// envoy name and exposes at least one CompilerService; a missing project gives false.
		/// </summary>
		private async Task<bool> TryResolveAndAttachCompilerServiceAsync(CompileSpecification compileSpecification)
		{
			var project = Project;
			if (project != null)
			{
				var resolvedEnvoys = await project.ResolveAsync(compileSpecification.EnvoyName.QualifiedName);
				foreach (var resolved in resolvedEnvoys)
				{
					if (resolved != null && resolved.IsValidState())
					{
						// There can be multiple envoys with the same name.  Make sure we have the right one.
						if (compileSpecification.EnvoyName.DoesEnvoyMatch(resolved))
						{
							var compilerServices = resolved.QueryService<CompilerService>();
							if (compilerServices.FirstOrDefault() != null)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A first request records the specification, asks for analysis if it is stale and chains
		/// progress; a repeat only chains progress. Background dependency requests pass false, so
		/// an already recorded dependency stops the walk. Example: A depends on B and B on A; A is
		/// added and walks, B is added and walks, and A, now a repeat with false, stops.
		/// </summary>
		private void RequestTrustedSemanticSignature(CompileSpecification compileSpecification, ProgressToken progressToken, bool alwaysRequestTrustedOnImmediateDependencies)
		{
			// An item may already be requested.  Only request analysis for it once, but still chain the progress if it isn't trusted yet.
			ProgressToken tokenToUse = progressToken;
			bool addedToTrustedItems = TryAddRequestedItem(compileSpecification);
			if (addedToTrustedItems)
			{
				tokenToUse = RequestSemanticAnalysisIfStale(compileSpecification, progressToken);
			}
			else
			{
				tokenToUse = IncludeProgressFromPrimaryTokenIfNotTrusted(compileSpecification, progressToken);
			}

			if (addedToTrustedItems || alwaysRequestTrustedOnImmediateDependencies)
			{
				RequestTrustedOnAllDependencies(compileSpecification, tokenToUse);
			}
		}

		/// <summary>
		/// Returns the primary token of a specification that is not IsTrusted, otherwise the
		/// caller's token unchanged; the result is then passed to the dependency requests.
		/// </summary>
		private ProgressToken IncludeProgressFromPrimaryTokenIfNotTrusted(CompileSpecification compileSpecification, ProgressToken tokenToChain)
		{
			// Don't add progress if it's already trusted.  Other requests may have started this request since this handler was queued.
			var cacheService = SemanticCacheService;
			if (cacheService == null)
			{
				return tokenToChain;
			}
			bool alreadyTrusted;
			using (cacheService.AcquireSemanticCacheWriteLock())
			{
				if (!IsValid)
				{
					return tokenToChain;
				}
				alreadyTrusted = SemanticCache[compileSpecification].IsTrusted;
			}

			if (!alreadyTrusted)
			{
				return _progressTokenManager.IncludeProgressFromPrimaryToken(compileSpecification, tokenToChain);
			}
			return tokenToChain;
		}

		private bool TryAddRequestedItem(CompileSpecification compileSpecification)
		{
			lock (_trustedRequests)
			{
				var trustedRequestsOfEnvoy = GetOrCreateTrustedRequests(compileSpecification.EnvoyName);
				// HashSet.Add returns false for a duplicate, which makes this the atomic
				// first-request test.
				return trustedRequestsOfEnvoy.Items.Add(compileSpecification);
			}
		}

		/// <summary>
		/// The caller must hold the _trustedRequests lock.
		/// </summary>
		private TrustedRequestsForOneEnvoy GetOrCreateTrustedRequests(CompilableEnvoyName name)
		{
			if (!_trustedRequests.TryGetValue(name, out var trustedRequests))
			{
				trustedRequests = new TrustedRequestsForOneEnvoy();
				_trustedRequests[name] = trustedRequests;
			}
			return trustedRequests;
		}

		private ProgressToken RequestSemanticAnalysisIfStale(CompileSpecification compileSpecification, ProgressToken progressToken)
		{
			// Acquire the lock to read the cache state consistently.
			var cacheService = SemanticCacheService;
			if (cacheService == null)
			{
				return progressToken;
			}
			bool isStale;
			bool isTrusted;
			// Both flags are read during one hold of the lock so they describe the same entry
			// state.
			using (cacheService.AcquireSemanticCacheWriteLock())
			{
				if (!IsValid)
				{
					return progressToken;
				}
				isStale = SemanticCache[compileSpecification].IsStale;
				isTrusted = SemanticCache[compileSpecification].IsTrusted;
			}

			// Don't add progress if it's already trusted.  Other requests may have started this request since this handler was queued.
			if (!isTrusted)
			{
				progressToken = _progressTokenManager.IncludeProgressFromPrimaryToken(compileSpecification, progressToken);
			}

			// RequestSemanticAnalysisIfNeeded can call functions that take the semantic cache lock so be careful to call it outside of our locks.
			if (isStale)
			{
				// A new, unshared cancellation token is used, so this analysis request is not tied
				// to the caller's cancellation.
				AnyMocCompiler.RequestSemanticAnalysisIfNeeded(
					compileSpecification,
					new CompileCancellationToken(),
					progressToken,
					"RequestSemanticAnalysisIfStale");
			}
			return progressToken;
		}

		/// <summary>
		/// A stale entry contributes no dependencies. They are requested after analysis completes,
		/// when OnSemanticAnalysisCompleted runs the handler again with the dependency flag set.
		/// </summary>
		private void RequestTrustedOnAllDependencies(CompileSpecification compileSpecification, ProgressToken progressToken)
		{
			IEnumerable<CompileSpecification> allDependencies = Enumerable.Empty<CompileSpecification>();
			if (IsValid)
			{
				using (SemanticCacheService.AcquireSemanticCacheWriteLock())
				{
					if (!IsValid)
					{
						return;
					}
					var cacheEntry = SemanticCache[compileSpecification];
					if (!cacheEntry.IsStale)
					{
						// Copied under the lock; the background requests are queued after the lock
						// has been released.
						allDependencies = cacheEntry.AllDependencyCompileSpecifications.ToList();
					}
				}

				foreach (var dependency in allDependencies)
				{
					// Request trusted on all dependencies in the background
					RunStandardRequestTrustedHandlerInBackground(
						dependency,
						progressToken,
						$"Request trusted on dependencies for {compileSpecification.EnvoyName.QualifiedName.ToUserVisibleString()}",
						false);
				}
			}
		}

		/// <summary>
		/// The caller must hold the write lock; OnEnvoyResolved calls this inside it.
		/// </summary>
		private void InvalidateSemanticCacheEntryIfTrustedButInvalid(CompileSpecification compileSpecification)
		{
			// A trusted entry without a valid semantic revision needs to be analyzed again.
			var cacheEntry = SemanticCache[compileSpecification];
			if (cacheEntry.IsTrusted && cacheEntry.SemanticRevisionId == SemanticRevisionId.Invalid)
			{
				CompileSemanticCache.RequestInvalidation(compileSpecification);
			}
		}

		/// <summary>
		/// Returns the specifications of exactly this name that have at least one requested caller.
		/// The write lock must be held, which GetAllCallers verifies.
		/// </summary>
		private IList<CompileSpecification> GetAllCompileSpecificationsThatHaveCallerThatRequestedTrusted(CompilableEnvoyName envoyName)
		{
			var compileSpecificationsOfName = SharedLookupTables.GetAllCompileSpecificationsWithName(envoyName).Where(key => key.EnvoyName == envoyName);
			var callerInfo = GetAllCallers(compileSpecificationsOfName);
			var compileSpecificationsAssociatedWithTrustedRequests = new List<CompileSpecification>();
			foreach (var insertPoint in callerInfo)
			{
				if (HasCallerThatIsRequestedTrusted(insertPoint))
				{
					compileSpecificationsAssociatedWithTrustedRequests.Add(insertPoint.CompileSpecification);
				}
			}
			return compileSpecificationsAssociatedWithTrustedRequests;
		}

		private IList<CompileSpecificationWithCallers> GetAllCallers(IEnumerable<CompileSpecification> compileSpecifications)
		{
			// Ensure that we aren't trying to use the cache without the lock.
			SemanticCacheService.VerifySemanticCacheLockHeld();
			var allSpecificationsWithCallers = new List<CompileSpecificationWithCallers>();
			foreach (var compileSpecification in compileSpecifications)
			{
				var callers = SemanticCache.GetAllCallers(compileSpecification);
				allSpecificationsWithCallers.Add(new CompileSpecificationWithCallers(compileSpecification, callers));
			}
			return allSpecificationsWithCallers;
		}

		private bool HasCallerThatIsRequestedTrusted(CompileSpecificationWithCallers compileSpecificationWithCallers)
		{
			lock (_trustedRequests)
			{
				// Callers are enumerated inside the lock because IsCallerRequestedTrusted reads
				// _trustedRequests without locking.
				return compileSpecificationWithCallers.Callers.Any(IsCallerRequestedTrusted);
			}
		}

		/// <summary>
		/// The caller must hold the _trustedRequests lock. Both the envoy-name bucket and the exact
		/// specification must match.
		/// </summary>
		private bool IsCallerRequestedTrusted(CompileSpecification callerCompileSpecification)
		{
			return _trustedRequests.TryGetValue(callerCompileSpecification.EnvoyName, out var trustedRequestsOfEnvoy)
				&& trustedRequestsOfEnvoy.Items.Contains(callerCompileSpecification);
		}

		/// <summary>
		/// History is advanced first, then the awaiters are completed, then the progress tracking
		/// is finished.
		/// </summary>
		private void NotifyIsTrusted(CompileSpecification trustedCompileSpecification)
		{
			TryUpdateSemanticAnalysisHistoryState(trustedCompileSpecification, SemanticAnalysisHistoryState.CompletedAndIsTrusted);
			foreach (var callback in _trustedCallbacks.ReadAndRemoveByCompileSpecification(trustedCompileSpecification))
			{
				callback.TaskCompletionSource.SetCompleted();
			}
			_progressTokenManager.NotifyIsTrusted(trustedCompileSpecification);
		}

		void ISemanticAnalysisScheduler.OnModelClosingWithUnsavedChanges(CompilableEnvoyName envoyName)
		{
			// The envoy isn't detached yet, so only the pending trust requests are canceled here.
			if (!IsValid)
			{
				return;
			}
			CancelTrustRequests(envoyName);
		}

		void ISemanticAnalysisScheduler.OnDefaultBuildSpecChanged(CompilableEnvoyName oldName, CompilableEnvoyName newName)
		{
			// Project may close while semantic analysis is running so we may have a callback to this function that occurs after the context is destroyed.
			if (!IsValid)
			{
				return;
			}
			// The old name's request set is dropped, its cache callbacks move to the new name and
			// its entry is marked trusted but missing. The new name is then handled as resolved,
			// and the old progress tracking is cleared last.
			TrustedRequestsForOneEnvoy trustedRequestsOfEnvoy;
			lock (_trustedRequests)
			{
				if (_trustedRequests.TryGetValue(oldName, out trustedRequestsOfEnvoy))
				{
					_trustedRequests.Remove(oldName);
				}
			}
			using (SemanticCacheService.AcquireSemanticCacheWriteLock())
			{
				if (IsValid)
				{
					SemanticCache.MoveStateChangeCallbacks(oldName, newName);
					SemanticCache.UpdateCacheEntryToTrustedButMissing(oldName);
				}
			}
			Internal.OnEnvoyResolved(newName);
			if (trustedRequestsOfEnvoy != null)
			{
				_progressTokenManager.ClearTrustedProgressTracking(trustedRequestsOfEnvoy.Items);
			}
		}

		SemanticAnalysisHistoryState ISemanticAnalysisScheduler.GetOrCreateSemanticAnalysisHistoryState(CompileSpecification compileSpecification)
		{
			// Monitor locks are reentrant, so TryUpdateSemanticAnalysisHistoryState can call this
			// while already holding the same lock.
			lock (_semanticAnalysisHistoryStates)
			{
				if (!_semanticAnalysisHistoryStates.TryGetValue(compileSpecification, out var state))
				{
					state = SemanticAnalysisHistoryState.NotRun;
					_semanticAnalysisHistoryStates[compileSpecification] = state;
				}
				return state;
			}
		}

		void ISemanticAnalysisScheduler.OnSemanticAnalysisCompleted(CompileSpecification compileSpecification, SemanticCacheEntry newCacheEntry)
		{
			// Steps run in order: history becomes Completed, the cache stores the new entry, the
			// priority passes to dependencies read from that new entry, and the handler requests
			// those dependencies.
			TryUpdateSemanticAnalysisHistoryState(compileSpecification, SemanticAnalysisHistoryState.Completed);
			if (SemanticCache != null)
			{
				SemanticCache.UpdateCacheEntryForSemanticAnalysisComplete(compileSpecification, newCacheEntry);
			}

			BoostSemanticAnalysisPriorityForSemanticAnalysisComplete(compileSpecification);

			// ProgressToken is null here because no progress is reported for this request.
			RequestTrustedHandler(compileSpecification, null);
		}

		/// <summary>
		/// Returns the state required before an update: Completed needs NotRun,
		/// CompletedAndIsTrusted needs Completed, and anything else needs NotRun. Example: an
		/// IsTrusted notice for a NotRun specification needs Completed and sees NotRun, so the
		/// state stays NotRun.
		/// </summary>
		private SemanticAnalysisHistoryState GetHistoryStateRequiredForUpdate(SemanticAnalysisHistoryState newHistoryState)
		{
			if (newHistoryState == SemanticAnalysisHistoryState.Completed)
			{
				return SemanticAnalysisHistoryState.NotRun;
			}
			if (newHistoryState == SemanticAnalysisHistoryState.CompletedAndIsTrusted)
			{
				return SemanticAnalysisHistoryState.Completed;
			}
			return SemanticAnalysisHistoryState.NotRun;
		}

		private void TryUpdateSemanticAnalysisHistoryState(CompileSpecification compileSpecification, SemanticAnalysisHistoryState updatedState)
		{
			lock (_semanticAnalysisHistoryStates)
			{
				var existingState = Internal.GetOrCreateSemanticAnalysisHistoryState(compileSpecification);
				var stateRequiredForUpdate = GetHistoryStateRequiredForUpdate(updatedState);
				// Once a specification reaches CompletedAndIsTrusted, no update matches its
				// required state, so it stays there until OnDetaching clears the dictionary.
				if (existingState == stateRequiredForUpdate)
				{
					_semanticAnalysisHistoryStates[compileSpecification] = updatedState;
				}
			}
		}

		private void BoostSemanticAnalysisPriorityForSemanticAnalysisComplete(CompileSpecification compileSpecification)
		{
			// Pass the highest requested priority on to the dependencies now that the analysis has completed.
			var cacheService = SemanticCacheService;
			if (cacheService != null)
			{
				using (cacheService.AcquireSemanticCacheWriteLock())
				{
					lock (_semanticAnalysisLocksWithPriorities)
					{
						// A specification that was never waited on or boosted has no entry, so
						// nothing is propagated.
						if (_semanticAnalysisLocksWithPriorities.TryGetValue(compileSpecification, out var lockWithPriority))
						{
							BoostSemanticAnalysisPriorityOnDependencies(compileSpecification, lockWithPriority.MaxRequestedPriority);
						}
					}
				}
			}
		}

		private static async Task WaitForCriticalSectionAsync(PriorityCriticalSection criticalSection)
		{
			(await criticalSection.WaitForTurnAsync("WaitForSemanticAnalysisTasksToCompleteAsync")).Dispose();
		}

		private sealed class CompileSpecificationWithCallers
		{
			public CompileSpecification CompileSpecification { get; }
			public IEnumerable<CompileSpecification> Callers { get; }

			public CompileSpecificationWithCallers(CompileSpecification compileSpecification, IEnumerable<CompileSpecification> callers)
			{
				CompileSpecification = compileSpecification;
				Callers = callers;
			}
		}

		private sealed class TrustedRequestsForOneEnvoy
		{
			/// <summary>
			/// Guarded by the scheduler's _trustedRequests lock, since every access to it happens
			/// while that lock is held.
			/// </summary>
			public HashSet<CompileSpecification> Items { get; } = new HashSet<CompileSpecification>();
			// Only created when it's actually needed.
			private CancellationTokenSource<CompileCancellationToken> _handleMissingCompilerServiceCancellationSource;

			public CompileCancellationToken HandleMissingCompilerServiceCancellationToken
			{
				get
				{
					if (_handleMissingCompilerServiceCancellationSource == null)
					{
						_handleMissingCompilerServiceCancellationSource = CompileCancellationToken.CreateNewSource();
					}
					return _handleMissingCompilerServiceCancellationSource.Token;
				}
			}

			public void OnEnvoyResolved()
			{
				// Cancelled and then dropped, so the next failed request after a resolution gets a
				// fresh, uncancelled token.
				_handleMissingCompilerServiceCancellationSource?.Cancel();
				_handleMissingCompilerServiceCancellationSource = null;
			}
		}

		private sealed class SemanticAnalysisLockWithPriority
		{
			internal PriorityCriticalSection Lock { get; } = new PriorityCriticalSection();

			/// <summary>The max priority that any client has requested for semantic analysis, or the current priority.</summary>
			internal AsyncTaskPriority MaxRequestedPriority { get; set; }

			/// <summary>
			/// Counts workers that are waiting for or holding Lock; boosts schedule a waiter only
			/// while it is positive.
			/// </summary>
			internal int WaitForTurnRefCount { get; set; }

			public SemanticAnalysisLockWithPriority()
			{
				// Starts at the priority of whichever context first creates the entry, so a boost
				// must exceed that value.
				MaxRequestedPriority = CompilerAsyncHelpers.CurrentPriority;
			}
		}

		/// <summary>
		/// A single primary token per specification stands for waiting until it is IsTrusted.
		/// Caller tokens that include its progress are remembered, so they can exclude it again
		/// when the specification becomes IsTrusted or its tracking is cleared. The _lock field
		/// guards both dictionaries.
		/// </summary>
		private sealed class TrustedProgressTokenManager
		{
			public void Clear()
			{
				lock (_lock)
				{
					_primaryProgressTokens.Clear();
					_chainedProgressTokens.Clear();
				}
			}

			public void ClearTrustedProgressTracking(IEnumerable<CompileSpecification> namesToClear)
			{
				lock (_lock)
				{
					foreach (var name in namesToClear)
					{
						// Specifications without a primary token are skipped, because chained
						// lists are only created together with a primary.
						if (_primaryProgressTokens.TryGetValue(name, out var primaryTokenToRemove))
						{
							if (_chainedProgressTokens.TryGetValue(name, out var progressTokens))
							{
								foreach (var progressToken in progressTokens)
								{
									progressToken.ExcludeTaskProgress(primaryTokenToRemove);
								}
								_chainedProgressTokens.Remove(name);
							}
							_primaryProgressTokens.Remove(name);
						}
					}
				}
			}

			public void NotifyIsTrusted(CompileSpecification trustedName)
			{
				lock (_lock)
				{
					if (_primaryProgressTokens.TryGetValue(trustedName, out var token))
					{
						// Mark the task finished and exclude progress from the things that depend on this cache entry.
						token.MarkTaskFinished(new ProgressTaskId(
							CompilerServiceHelper.WaitForTrustedActivityName,
							trustedName.Name));
						if (_chainedProgressTokens.TryGetValue(trustedName, out var chainedTokens))
						{
							foreach (var chainedToken in chainedTokens)
							{
								chainedToken.ExcludeTaskProgress(token);
							}
							_chainedProgressTokens.Remove(trustedName);
						}
						_primaryProgressTokens.Remove(trustedName);
					}
				}
			}

			public ProgressToken IncludeProgressFromPrimaryToken(CompileSpecification compileSpecification, ProgressToken tokenToChain)
			{
				ProgressToken primaryToken;
				bool primaryExists; // If this is a new primary token created by this function we will need to start it outside the lock
				bool includedInChain; // If the token was chained by this function we will need to start it outside the lock
				lock (_lock)
				{
					primaryExists = _primaryProgressTokens.TryGetValue(compileSpecification, out primaryToken);
					if (!primaryExists)
					{
						primaryToken = new ProgressToken("Request trusted");
						_primaryProgressTokens[compileSpecification] = primaryToken;
					}
					// Chain the primary token into the given token and remember it so that its progress can be excluded again later.
					includedInChain = tokenToChain?.IncludeTaskProgress(primaryToken) ?? false;
					if (includedInChain)
					{
						if (!_chainedProgressTokens.TryGetValue(compileSpecification, out var tokensOfSpecification))
						{
							tokensOfSpecification = new List<ProgressToken>();
							_chainedProgressTokens[compileSpecification] = tokensOfSpecification;
						}
						tokensOfSpecification.Add(tokenToChain);
					}
				}
				if (!primaryExists)
				{
					primaryToken.StartTask(new ProgressTaskId(
						CompilerServiceHelper.WaitForTrustedActivityName,
						compileSpecification.Name));
				}
				if (includedInChain)
				{
					tokenToChain.StartTask(new ProgressTaskId(
						CompilerServiceHelper.WaitForTrustedActivityName,
						compileSpecification.Name));
				}
				return primaryToken;
			}

			private readonly Dictionary<CompileSpecification, ProgressToken> _primaryProgressTokens = new Dictionary<CompileSpecification, ProgressToken>();
			private readonly Dictionary<CompileSpecification, List<ProgressToken>> _chainedProgressTokens = new Dictionary<CompileSpecification, List<ProgressToken>>();
			private readonly object _lock = new object();
		}
	}
}
