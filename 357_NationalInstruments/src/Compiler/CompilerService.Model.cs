using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    // Written new: the members the compiler service's other files call and no file holds: its connection to the model
    // it compiles, the handling of its envoy's renames and of changes to its default build spec, the messages it reports
    // about its envoy, the handlers its dependers leave on it for when its model is dirtied, and the start-up work on the
    // dependencies cached from an earlier session.
    public abstract partial class CompilerService
    {
        #region Model connection

        /// <summary>
        /// Gets whether the detach in progress takes the service off its envoy. An envoy of this framework detaches its
        /// services only when it drops them (it is removed, or bound again to other services), so it always does.
        /// </summary>
        private bool DetachWillDissociateEnvoy => true;

        /// <summary>
        /// Connects the service to the model its envoy's definition is (once the definition is loaded): the service
        /// observes its transactions, and the model is analyzed as loaded.
        /// </summary>
        private void ConnectToModel()
        {
            var compilableModel = AssociatedEnvoy?.ReferenceDefinition as ICompilableModel;
            if (compilableModel == null || ReferenceEquals(compilableModel, _compilableModel))
            {
                return;
            }

            DisconnectFromModel();
            _compilableModel = compilableModel;
            RegisterAllSourceModelNotificationHandlers();
            OnConnectToCompilableModel(compilableModel);
            if (HasCompletedInitialization)
            {
                TriggerCompileOnLoad(AcquireLockedSourceFile(), AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);
            }
        }

        /// <summary>
        /// Starts the compile a model gets when it is loaded: the definition-load compile (deferred while a compile-deferring
        /// operation runs) at the given priority. The lock on the source file handed in is kept by the back-end compile of the
        /// default specification that this call starts and released when that compile ends, finished or canceled. Where the
        /// call starts no such compile (deferred, semantic analysis only, nothing to compile), it is released at once: deferred
        /// and semantic-analysis work keep the file loaded through their own locks.
        /// </summary>
        /// <param name="lockedSourceFile">A lock keeping the model's file in memory (may be null).</param>
        /// <param name="priority">The priority of the compile.</param>
        protected virtual void TriggerCompileOnLoad(ILockedSourceFile lockedSourceFile, AsyncTaskPriorityToken priority)
        {
            TriggerCompileOnLoadCore(lockedSourceFile, priority);
        }

        /// <summary>
        /// The load compile of a model whose compile needs its dependencies (a library whose compile reads the files it
        /// depends on): waits until the dependencies of the envoy's definition are resolved and initialized, then starts the
        /// compile as <see cref="TriggerCompileOnLoad"/> does, with the same handling of the lock handed in. Services that
        /// override <see cref="TriggerCompileOnLoad"/> call it in its place.
        /// </summary>
        /// <param name="lockedSourceFile">A lock keeping the model's file in memory (may be null).</param>
        /// <param name="priority">The priority of the compile.</param>
        /// <returns>Completes when the compile has been started.</returns>
        protected async Task TriggerCompileOnLoadPostDependenciesAsync(ILockedSourceFile lockedSourceFile, AsyncTaskPriorityToken priority)
        {
            var definition = AssociatedEnvoy?.ReferenceDefinition as Definition;
            if (definition != null)
            {
                await definition.WaitForDependencyInitializationAsync();
            }
            TriggerCompileOnLoadCore(lockedSourceFile, priority);
        }

        private void TriggerCompileOnLoadCore(ILockedSourceFile lockedSourceFile, AsyncTaskPriorityToken priority)
        {
            Task compile = null;
            if (IsCompilerServiceInValidState && !IsDeferring)
            {
                var info = DefaultCompileInfo.Value;
                var progressBefore = info?.ProgressToken;
                Func<CompileSpecification, bool> all = s => true;
                InvalidateAndTriggerSemanticAnalysisAndCompileImmediately(new CompileFilters(all.ToEnumerable(), CompileInvalidationMode.DefinitionLoad), priority);
                if (info != null && info.DoBackEndCompile && ShouldEagerCompile && info.ProgressToken != progressBefore)
                {
                    compile = info.ProgressToken.CompletionTask;
                }
            }
            else
            {
                TriggerCompileRespectingDeferral(CompileInvalidationMode.DefinitionLoad, nameof(TriggerCompileOnLoad));
            }

            if (lockedSourceFile == null)
            {
                return;
            }
            if (compile == null)
            {
                lockedSourceFile.Dispose();
            }
            else
            {
                compile.ContinueWith(t => lockedSourceFile.Dispose(), TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Disconnects the service from the model it observes.
        /// </summary>
        private void DisconnectFromModel()
        {
            if (_compilableModel == null)
            {
                return;
            }

            UnregisterAllSourceModelNotificationHandlers();
            _compilableModel = null;
        }

        #endregion

        #region Renames and build spec changes

        /// <summary>
        /// The absolute name of the envoy changed (it or an owner of it was renamed or moved): what is cached under its old
        /// name is dropped and the document is compiled again under its new one.
        /// </summary>
        private void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            var oldName = _associatedEnvoyName;
            var newName = AssociatedEnvoy.GetCompilableEnvoyName();
            if (oldName == null || oldName.Equals(newName))
            {
                return;
            }

            UpdateEnvoyNameChanged(newName, oldName, BuildSpecChangeReason.QualifiedNameChanged);
        }

        /// <summary>
        /// Moves the service from its envoy's old name to its new one: the results cached under the old name are removed,
        /// callers compiled against it are invalidated, and the document is compiled again.
        /// </summary>
        private void UpdateEnvoyNameChanged(CompilableEnvoyName currentName, CompilableEnvoyName oldName, BuildSpecChangeReason reason)
        {
            _associatedEnvoyName = currentName;
            if (_targetCompiler != null)
            {
                _targetCompiler.InvalidateCallersOnSemanticChange(oldName, compileSpecification => true);
                _targetCompiler.RemoveFromInMemoryAndOnDiskCache(oldName);
            }

            DependenciesCache?.RemoveBuildSpecHierarchy(AssociatedEnvoy, oldName);
            SemanticCacheService?.OnEnvoyRemoved(oldName);
            RemoveFromComponentNameCache(oldName);
            RespondToDefaultBuildSpecChange(currentName, reason);
        }

        /// <summary>
        /// The default build spec of the document changed (its name, its owning component or its symbols): the caches that
        /// depend on it are invalidated and the document is compiled again.
        /// </summary>
        private void RespondToDefaultBuildSpecChange(CompilableEnvoyName name, BuildSpecChangeReason reason)
        {
            InvalidateCompilerCachesInResponseToDefaultBuildSpecChange(name, reason);
            CompilerEventSource.Log.SemanticAnalysisInvalidated(DefaultCompileSpecification, new[] { "Default build spec changed: " + reason });
            TriggerCompileRespectingDeferral(CompileInvalidationMode.InvalidateCompile, nameof(RespondToDefaultBuildSpecChange));
        }

        /// <summary>
        /// Forgets the default compile specification (it is made again from the current name and symbols when next read)
        /// and the compile specifications of the document that no longer stand.
        /// </summary>
        private void InvalidateCompilerCachesInResponseToDefaultBuildSpecChange(CompilableEnvoyName name, BuildSpecChangeReason reason)
        {
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            lock (_compilePropertiesLock)
            {
                _defaultCompileInfo = new KeyValuePair<CompileSpecification, EagerCompileInfo>(null, null);
            }

            if (TargetCompiler != null)
            {
                CompileSharedLookupTables?.RemoveStaleCompileSpecificationsWithName(name, TargetCompiler.TargetCompilerIdentity);
                AddDefaultEagerCompileCompileSpecificationsToSharedLookupTables();
            }
        }

        /// <summary>
        /// Removes the envoy's name from the cache of component names.
        /// </summary>
        private void RemoveFromComponentNameCache()
        {
            RemoveFromComponentNameCache(_associatedEnvoyName);
        }

        private void RemoveFromComponentNameCache(CompilableEnvoyName name)
        {
            if (_project != null && name != null)
            {
                PersistentCacheHelpers.GetInternalPersistentCache(_project)?.ComponentNameCache?.Remove(name.QualifiedName);
            }
        }

        #endregion

        #region Dependencies

        /// <summary>
        /// Marks the dependency lists of a compile specification as no longer current from a phase on: the next analysis
        /// or compile of each of those phases starts its list afresh instead of adding to it.
        /// </summary>
        private void InvalidateDependenciesList(CompileSpecification compileSpecification, CompilePhase phase)
        {
            if (!IsCompilerServiceInValidState || compileSpecification == null)
            {
                return;
            }

            var restart = new PhaseBuckets<bool?>();
            foreach (CompilePhase invalidatedPhase in Enum.GetValues(typeof(CompilePhase)))
            {
                if (invalidatedPhase >= phase)
                {
                    restart[invalidatedPhase] = false;
                }
            }
            DependenciesCache?.SetCurrentlyAccumulatingDependencies(compileSpecification, restart);
        }

        /// <summary>
        /// Marks the dependency lists of semantic analysis and of the target DFIR as no longer current, and that of the
        /// target compile too when it is invalidated.
        /// </summary>
        private void InvalidateDependenciesList(CompileSpecification compileSpecification, bool invalidateTargetCompile)
        {
            if (invalidateTargetCompile)
            {
                InvalidateDependenciesList(compileSpecification, CompilePhase.SemanticAnalysis);
            }
            else if (IsCompilerServiceInValidState && compileSpecification != null)
            {
                DependenciesCache?.SetCurrentlyAccumulatingDependencies(compileSpecification, new PhaseBuckets<bool?>(false, false, null));
            }
        }

        /// <summary>
        /// Resolves the dependencies of a compile specification (through a phase) without loading anything: the envoys the
        /// scope holds now under their names.
        /// </summary>
        internal Dictionary<QualifiedName, Envoy> TrySynchronousResolveDependencies(CompilePhase phase, AllDependencies dependencies)
        {
            var resolved = new Dictionary<QualifiedName, Envoy>();
            foreach (var entry in dependencies.ItemsThroughPhase(phase))
            {
                var dependeeName = entry.Dependency.DependeeName;
                if (resolved.ContainsKey(dependeeName.QualifiedName))
                {
                    continue;
                }
                var envoy = FindEnvoy(dependeeName.ConvertToCompilableDefinitionNameDuringMigration().GetCompilableEnvoyName());
                if (envoy != null)
                {
                    resolved[dependeeName.QualifiedName] = envoy;
                }
            }
            return resolved;
        }

        /// <summary>
        /// Gets the compile specifications of the envoy the shared lookup tables hold.
        /// </summary>
        private IEnumerable<CompileSpecification> AssociatedCompileSpecificationsInCache =>
            CompileSharedLookupTables?.GetAllCompileSpecificationsWithName(_associatedEnvoyName) ?? Enumerable.Empty<CompileSpecification>();

        /// <summary>
        /// Brings the dependencies of a compile specification read from an earlier session up to date: they are resolved
        /// and their revisions compared with those the results were compiled against (a changed one makes the results stale
        /// and the document is compiled again).
        /// </summary>
        private Task UpdateRevisionIdsForDependenciesAsync(CompileSpecification compileSpecification)
        {
            if (!IsCompilerServiceInValidState || compileSpecification == null)
            {
                return AsyncHelpers.CompletedTask;
            }
            return WaitForLinkingMessageUpdatesAsync(CompilePhase.TargetCompile, compileSpecification);
        }

        /// <summary>
        /// Loads the compiled code of the valid results cached for the document, in the background, so that its first use
        /// finds it in memory.
        /// </summary>
        private void PreloadCode(IEnumerable<CompileSpecification> compileSpecifications, IScheduledActivityManager activityManager)
        {
            var cache = PersistentDependenciesCache;
            var specifications = compileSpecifications?.ToList() ?? new List<CompileSpecification>();
            if (cache == null || !specifications.Any())
            {
                return;
            }
            activityManager.RunBackgroundActivityAsync("PreloadCode", () =>
            {
                foreach (var compileSpecification in specifications)
                {
                    var entry = cache[compileSpecification];
                }
            }).IgnoreAwait();
        }

        #endregion

        #region Model dirtied handlers

        /// <summary>
        /// Gets the handler this service leaves on a dependee for a compile specification and phase: when the dependee's
        /// model is dirtied the compile specification is analyzed again. The same handler is returned for the same
        /// compile specification and phase, so that it can be removed again.
        /// </summary>
        internal ModelDirtiedEventHandler CreateModelDirtiedHandlerIfNecessary(CompileSpecification compileSpecification, CompilePhase phase)
        {
            var key = new CompileSpecificationAndPhase(compileSpecification, phase);
            lock (_createdModelDirtiedHandlers)
            {
                if (!_createdModelDirtiedHandlers.TryGetValue(key, out var handler))
                {
                    handler = (service, e) => HandleDirtiedCodeDependency(phase, compileSpecification, e.InvalidatedTargetCompile);
                    _createdModelDirtiedHandlers[key] = handler;
                }
                return handler;
            }
        }

        /// <summary>
        /// The model was dirtied: the dependers of the compile specifications <paramref name="filter"/> picks are told (each
        /// once, a depender that is dirtied back in turn is not told again), and the messages that tell that semantic
        /// analysis is not complete no longer stand.
        /// </summary>
        private void OnSubModelDirtied(Func<CompileSpecification, bool> filter, bool updateSemanticAnalysisIsNotCompleteMessages)
        {
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            var args = new ModelDirtiedEventArgs(AssociatedEnvoy.GetCompilableEnvoyName(), updateSemanticAnalysisIsNotCompleteMessages);
            foreach (var dirtied in _modelDirtiedHandlers.Where(pair => filter(pair.Key)).ToList())
            {
                if (!_inModelDirtiedHandler.Add(dirtied.Key))
                {
                    continue;
                }
                try
                {
                    dirtied.Value?.Invoke(this, args);
                }
                finally
                {
                    _inModelDirtiedHandler.Remove(dirtied.Key);
                }
            }

            if (updateSemanticAnalysisIsNotCompleteMessages)
            {
                ClearSemanticAnalysisIsNotCompleteMessages();
            }
        }

        #endregion

        #region Messages

        /// <summary>
        /// Reports a message about an envoy's file, placed on the envoy.
        /// </summary>
        internal static void ReportEnvoyMessage(Envoy envoy, IMessage message)
        {
            envoy?.MessageScope?.AllMessages.Add(envoy, message);
        }

        /// <summary>
        /// Creates a message of the compiler about the envoy, reported for a compile specification in a phase.
        /// </summary>
        internal FrontOrBackEndCompilerMessage CreateCompilerMessage(CompileSpecification compileSpecification, CompilePhase phase, MessageSeverity severity,
            MessageDescriptor descriptor, string category, string text)
        {
            return new FrontOrBackEndCompilerMessage(AssociatedEnvoy, GetBuildSpecReferenceElement(compileSpecification.BuildSpec), severity, category,
                phase, descriptor, text, null, compileSpecification);
        }

        /// <summary>
        /// Creates the message that tells that semantic analysis of the document's default compile specification is not
        /// complete (it is not analyzed, or not trusted).
        /// </summary>
        private FrontOrBackEndCompilerMessage CreateSemanticAnalysisIsNotCompleteMessage(MessageDescriptor descriptor, string text)
        {
            return CreateCompilerMessage(DefaultCompileSpecification, CompilePhase.SemanticAnalysis, MessageSeverity.Information, descriptor,
                CompilerServiceErrorMessages.SemanticAnalysisInProgressCategory, text);
        }

        /// <summary>
        /// Removes the messages that tell that semantic analysis is not complete.
        /// </summary>
        private void ClearSemanticAnalysisIsNotCompleteMessages()
        {
            MessageScope?.AllMessages.ClearBy(IsSemanticAnalysisIsNotCompleteMessage);
        }

        /// <summary>
        /// Semantic analysis of a compile specification ended in an error that kept it from analyzing the graph: the
        /// specification's validity and the completion of its semantic analysis are recorded as given.
        /// </summary>
        internal void SetSemanticAnalysisCompleteBecauseOfError(bool isSemanticallyValid, bool isComplete, CompileSpecification compileSpecification)
        {
            if (!IsCompilerServiceInValidState || compileSpecification == null)
            {
                return;
            }
            SetIsValidAfterGraphErrorsCheck(compileSpecification, isSemanticallyValid);
            SetPhaseComplete(isComplete, compileSpecification, CompilePhase.SemanticAnalysis);
        }

        /// <summary>
        /// Gets the text of the message about a recursive cycle through a document that can't call itself (it is not
        /// reentrant); the cycle is put in at {0}.
        /// </summary>
        protected internal virtual string InvalidRecursiveCycleMessageFormatString => Resources.LocalizedStrings.RecursionMessageChanges_FileIsNotReentrantMessageFormat;

        /// <summary>
        /// Gets whether the service checks the recursive cycles its document takes part in: while it is attached to a
        /// target it compiles for. A kind of document that never takes part in one (the type definitions) or always checks
        /// (the user-defined refnum classes) overrides it.
        /// </summary>
        protected internal virtual bool ShouldDoRecursionCheck => IsCompilerServiceInValidState && _targetCompiler != null;

        /// <summary>
        /// Gets the element a build spec's source envoy stands for: the element the compiler's messages name as their
        /// originating source.
        /// </summary>
        internal static Element GetBuildSpecSourceReferenceElement(Envoy buildSpecSourceEnvoy)
        {
            return buildSpecSourceEnvoy?.ReferenceElement;
        }

        #endregion
    }
}
