using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler
{
	public abstract partial class CompilerService : EnvoyService, IModelObserver, IDependencyTargetExportChanged, IUseComposition, IReferencedFileRefreshedObserver, IUserPriorityEnvoyService
	{
		private readonly object _attachDetachLock = new object();
		private bool _modelNeedsToBeAnalyzedAtLeastOnceSinceLastLoad = true;
		private readonly Dictionary<CompileSpecification, PhaseBuckets<bool>> _isValidAfterExistenceDependencyCheck = new Dictionary<CompileSpecification, PhaseBuckets<bool>>();
		private readonly Dictionary<CompileSpecification, PhaseBuckets<bool>> _isValidAfterRecursionCheck = new Dictionary<CompileSpecification, PhaseBuckets<bool>>();
		private readonly Dictionary<CompileSpecification, SemanticValidity> _isValidAfterGraphErrorsCheck = new Dictionary<CompileSpecification, SemanticValidity>();
		private readonly HashSet<CompileSpecification> _inModelDirtiedHandler = new HashSet<CompileSpecification>();
		private readonly Dictionary<BuildSpec, Element> _buildSpecSourceElements = new Dictionary<BuildSpec, Element>();
		private readonly CompileFilters _pendingCompileFilters = new CompileFilters();
		private readonly List<CompileDeferringOperationHandler> _compileDeferringOperationHandlers = new List<CompileDeferringOperationHandler>();

		#region Attach/Detach

		/// <inheritdoc />
		protected sealed override void OnDetach(Envoy associatedEnvoy)
		{
			// Attach and detach for this envoy are serialized through one lock, so a detach cannot
			// interleave with an attach running on another thread.
			using (AcquireAttachDetachLock(associatedEnvoy))
			{
				// A detach that leaves the envoy still associated is a no-op here: neither the
				// client hook nor the base detach runs.
				if (!DetachWillDissociateEnvoy)
				{
					return;
				}

				// The client hook runs before the base detach, so overrides still see the service
				// attached to the envoy.
				OnDetachCore(associatedEnvoy);
				base.OnDetach(associatedEnvoy);
			}
		}

		/// <summary>
		/// Allows clients to handle detach.
		/// </summary>
		/// <param name="associatedEnvoy">Envoy.</param>
		protected virtual void OnDetachCore(Envoy associatedEnvoy)
		{
		}
		#endregion Attach/Detach

		#region Model Events
		/// <inheritdoc />
		protected override void OnModelLoaded(Envoy associatedEnvoy)
		{
			// The associated envoy may came from scratch and may use a dirty project file, so do not
			// solely rely on the OnModelLoaded method, sometimes it is not called.
			if (AssociatedEnvoy.ReferenceElement != null)
			{
				ConnectToModel();
			}
		}

		/// <inheritdoc />
		protected override void OnModelClosing(Envoy associatedEnvoy)
		{
			if (_compilableModel != null)
			{
				// Callers and caches are invalidated only when semantic edits are being discarded:
				// the model has unsaved semantic changes and the project itself is not closing.
				// Closing a saved model, or closing the whole project, skips this work.
				if (_targetCompiler != null && _hasUnsavedSemanticChanges && !AssociatedEnvoy.Project.IsClosing)
				{
					var compilableEnvoyName = AssociatedEnvoy.GetCompilableEnvoyName();
					// Pending compile tokens for every build spec are cancelled first, so no
					// in-flight compile publishes results based on the discarded edits.
					_invalidator.CancelAndClearTokens(buildSpec => true, CompileInvalidationMode.InvalidateDfir);

					// Semantic cache and analysis scheduler are told about the closing together,
					// under the same name, so neither keeps results from the unsaved model.
					SemanticCacheService.OnModelClosingWithUnsavedChanges(compilableEnvoyName);
					SemanticAnalysisScheduler.OnModelClosingWithUnsavedChanges(compilableEnvoyName);

					// Every compile specification of every caller of this document is invalidated,
					// because callers may have compiled against the unsaved edits.
					_targetCompiler.InvalidateCallersOnSemanticChange(compilableEnvoyName, (CompileSpecification s) => true);
					AnyMocCompiler.InvalidateCacheOnModDateChange(compilableEnvoyName);
				}
				// Disconnecting happens after invalidation because the invalidation steps above
				// still read the connected model state.
				DisconnectFromModel();
			}

			base.OnModelClosing(associatedEnvoy);
		}

		/// <inheritdoc />
		protected override Task OnModelSavedAsync(Envoy associatedEnvoy)
		{
			// FileSaved should get called before SemanticCacheService OnModelSaved because OnModelSaved code assumes the cache is up-to-date,
			// including all buildspecs (mainly clibverinfo buildspecs.).
			PersistentCacheHelpers.GetInternalPersistentCache(_project).FileSaved(AssociatedEnvoy, AssociatedEnvoy.GetCompilableEnvoyName(),
				compileSpecification => IsPhaseComplete(compileSpecification, CompilePhase.SemanticAnalysis));

			// There is no more info about why it was build spec originally but it should already be covered by the previous call.
			_hasUnsavedSemanticChanges = false;

			// The unsaved flag is cleared before the base save handling runs, so later closing of
			// this model is treated as a saved close.
			return base.OnModelSavedAsync(associatedEnvoy);
		}

		#endregion Model Events

		/// <summary>
		/// Updates the set of fully qualified dependencies for a document after a compile phase completes
		/// </summary>
		/// <param name="phase">Compile phase that was completed</param>
		/// <param name="depender">QualifiedName for of the depender</param>
		/// <param name="resolvedDependencies">Collection of dependencies resolved for the specified depender</param>
		private void UpdateQualifiedDependencies(
			CompilePhase phase,
			CompileSpecification depender,
			Dictionary<QualifiedName, Envoy> resolvedDependencies)
		{
			// The map stays null when the depender has no entry in the build spec hierarchy, or an
			// empty one; the dependency manager then receives null for the dependency types.
			var targetNamesToDependencyTypesMap = (IReadOnlyDictionary<DependeeNameWithDependencyStatus, HashSet<string>>)null;

			// Indexing by phase is only reached when the hierarchy entry holds items.
			if (BuildSpecHierarchy.TryGetValue(depender, out var allDependencies) && allDependencies.AnyItems())
			{
				targetNamesToDependencyTypesMap = allDependencies[phase].MapTargetNamesToDependencyTypes();
			}

			// Fallthrough to update dependencies and mark the phase complete
			_dependencyManager.UpdateDependencySetForPhaseComplete(depender, phase, resolvedDependencies, targetNamesToDependencyTypesMap);
		}

		internal void NotifySemanticCacheOfPendingDependencyUpdatesChanged(CompileSpecification identity)
		{
			// Staleness is re-evaluated under the semantic cache write lock so readers never
			// observe a partially updated entry.
			using (SemanticCacheService.AcquireSemanticCacheWriteLock())
			{
				SemanticCacheService.SemanticCache.EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(identity);
			}
		}

		/// <summary>
		/// This method is a hack to let spawn moc force the back end to always be rebuilt.
		/// You probably don't want to use this method.
		/// </summary>
		/// <param name="compileSpecification">BuildSpec to force reload</param>
		public void ForceInvalidateBackEndForCompileSpecification(CompileSpecification compileSpecification)
		{
			// The cache entry is created first so the invalidation that follows has an entry for
			// this specification to act on.
			_targetCompiler.EnsureCacheEntryExists(compileSpecification, CompileCancellationToken.NonCancellableToken);

			// Only the given specification is invalidated; other specifications of the same
			// document are left untouched.
			_targetCompiler.InvalidateCallersOnSemanticChange(AssociatedEnvoy.GetCompilableEnvoyName(), c => c == compileSpecification);
		}

		private CompilerService GetCompilerService(Envoy envoy)
		{
			// The associated envoy resolves to this instance directly; any other envoy is looked
			// up through the helper.
			return ReferenceEquals(envoy, AssociatedEnvoy) ? this : CompilerServiceHelper.GetCompilerService(envoy);
		}

		private QualifiedName GetAssociatedEnvoyQualifiedName()
		{
			// Without an associated envoy the empty qualified name is returned instead of failing.
			return AssociatedEnvoy != null ? AssociatedEnvoy.MakeAbsoluteQualifiedName() : QualifiedName.Empty;
		}

		/// <summary>
		/// Scheduled with exclusive resource affinity, so error clearing does not run concurrently
		/// with other exclusive activities.
		/// </summary>
		private sealed class HandlePostCompileErrorClearingActivity : ScheduledActivity
		{
			private readonly EnvoyService _envoyServices;
			private readonly TargetCompiler _compiler;
			private readonly BuildSpec _buildSpec;
			private readonly IEnumerable<CompilableEnvoyName> _documents;
			private readonly bool _matchBitfile;

			public HandlePostCompileErrorClearingActivity(
				EnvoyService envoyServices,
				TargetCompiler compiler,
				BuildSpec buildSpec,
				IEnumerable<CompilableEnvoyName> documents,
				bool matchBitfile) :
				base(
					ActivityResourceAffinities.UIThread,
					envoyServices.AssociatedEnvoy?.AssociatedWorkerPriority ?? AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
					"Handle post-compile error clearing in CompilerService")
			{
				_envoyServices = envoyServices;
				_compiler = compiler;
				_buildSpec = buildSpec;
				_documents = documents;
				_matchBitfile = matchBitfile;
			}

			protected override bool OnDoWork()
			{
				// Error clearing reads the project and envoy when the work runs, not when the
				// activity was queued.
				CompilerService.HandlePostCompileErrorClearingInUI(_compiler, _buildSpec, _documents, _envoyServices.Project, _envoyServices.AssociatedEnvoy, _matchBitfile);
				return true;
			}

			/// <summary>
			/// Always valid, so a queued activity is never dropped before it runs.
			/// </summary>
			public override bool IsValid() => true;
		}

		private sealed class HandleInvalidatedBackEndCompileActivity : ScheduledActivity
		{
			private readonly CompilerService _service;
			private readonly TargetCompiler _compiler;
			private readonly TargetCompiler.CacheInvalidationEventArgs _eventArgs;

			public HandleInvalidatedBackEndCompileActivity(
				CompilerService service,
				TargetCompiler compiler,
				TargetCompiler.CacheInvalidationEventArgs eventArgs) :
				base(
					ActivityResourceAffinities.UIThread,
					service.AssociatedEnvoy?.AssociatedWorkerPriority ?? AsyncTaskPriorityToken.WorkerNormal,
					 "Handle invalidated back end compile in CompilerService " + eventArgs.CompileSpecificationInvalidated)
			{
				_service = service;
				_compiler = compiler;
				_eventArgs = eventArgs;
				// The enqueue is logged in the constructor, so the event records when the work was
				// queued rather than when it ran.
				CompilerEventSource.Log.HandleInvalidatedBackEndCompileEnqueue(_eventArgs.CompileSpecificationInvalidated);
			}

			public override bool IsValid() => true;

			protected override bool OnDoWork()
			{
				_service.HandleInvalidatedBackEndCompileInUI(_compiler, _eventArgs);
				return true;
			}
		}

		#region Compile Properties
		private readonly object _compilePropertiesLock = new object();
		private readonly Dictionary<CompileSpecification, PhaseBuckets<bool>> _isPhaseCompleteForCompileSpecification =
			new Dictionary<CompileSpecification, PhaseBuckets<bool>>();
		/// <summary>
		/// Starts as a null key and null value pair, meaning no default compile info has been set
		/// yet.
		/// </summary>
		private KeyValuePair<CompileSpecification, EagerCompileInfo> _defaultCompileInfo = new KeyValuePair<CompileSpecification, EagerCompileInfo>(null, null);

		#endregion

		#region Model Dirtied Support

		[Preserve(AllMembers = true)]
		[ExportEnvoyServiceFactory(typeof(CompilerResolvedNotificationService))]
		[BindOnResolveAttribute]
		private sealed class CompilerResolvedNotificationServiceInitialization : EnvoyServiceFactory
		{
			protected override EnvoyService CreateService() => new CompilerResolvedNotificationService();
			/// <summary>
			/// The notification service binds only to envoys that already have a compiler service.
			/// </summary>
			protected override bool VerifyBinding(Envoy envoy) => CompilerServiceHelper.GetCompilerService(envoy) != null;
		}

		/// <summary>
		/// Used to detect if an envoy, source element, or a dependency on an envoy or source element has been dirtied.
		/// </summary>
		/// <param name="service">Compiler service for this operation. May be null.</param>
		/// <param name="e">Event arguments (includes what model envoy was dirtied as well as note of whether that ended up invalidating a target compile</param>
		internal delegate void ModelDirtiedEventHandler(CompilerService service, ModelDirtiedEventArgs e);

		private readonly object _mocCompileRequestLock = new object();

		internal sealed class ModelDirtiedEventArgs : EventArgs
		{
			public ModelDirtiedEventArgs(CompilableEnvoyName dirtiedModel, bool invalidatedTargetCompile)
			{
				DirtiedModel = dirtiedModel;
				InvalidatedTargetCompile = invalidatedTargetCompile;
			}

			/// <summary>
			/// Model that was dirtied
			/// </summary>
			public CompilableEnvoyName DirtiedModel { get; }

			/// <summary>
			/// Whether the dirty action caused the target compile instance to get dumped or not
			/// </summary>
			public bool InvalidatedTargetCompile { get; }
		}

		#endregion

		private readonly Dictionary<CompileSpecification, ModelDirtiedEventHandler> _modelDirtiedHandlers = new Dictionary<CompileSpecification, ModelDirtiedEventHandler>();
		private readonly Dictionary<CompileSpecificationAndPhase, ModelDirtiedEventHandler> _createdModelDirtiedHandlers = new Dictionary<CompileSpecificationAndPhase, ModelDirtiedEventHandler>();

		private enum BuildSpecChangeReason
		{
			QualifiedNameChanged,
			OwningComponentRuntimeNameChanged,
			SymbolsChanged
		}

		private readonly Dictionary<QualifiedName, PhaseBuckets<IMethodCallTarget>> _cachedDependencyObservees = new Dictionary<QualifiedName, PhaseBuckets<IMethodCallTarget>>();
		private enum MethodCallTargetState
		{
			Uninitialized,
			Valid,
			Invalid,
			Unknown
		}

		#region Invalidation handling

		private sealed class InvalidationMethods : Invalidator.ICompilerServiceInvalidation
		{
			public bool IsDeferringInvalidation(CompilerService compilerService) => compilerService.IsDeferringInvalidation;

			public bool IsPhaseComplete(CompilerService compilerService, CompileSpecification compileSpecification, CompilePhase phase) =>
				compilerService.IsPhaseComplete(compileSpecification, phase);

			public void InvalidateLocalCachesAndLookupTables(CompilerService compilerService,
				CompileInvalidationMode invalidationMode,
				IEnumerable<CompileSpecification> revisionsToInvalidate) =>
				compilerService.InvalidateLocalCachesAndLookupTables(invalidationMode, revisionsToInvalidate);
		}
		#endregion
	}
}
