using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MocCommon.Modeling
{
    [ExportEnvoyServiceFactory(typeof(ISourceFileReferenceService))]
    [Weight(0.9)]
    // When combined with BindsToModelDefinitionType, this service will be instantiated only for envoys that contain a TypeDefinition.
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [ProvidedInterface(typeof(IExportsChangedDeferralApprover))]
    [ProvidedInterface(typeof(ITypeDefinitionReferencedFileService))]
    internal sealed class TypeDefinitionReferencedFileServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new TypeDefinitionReferencedFileService();
        }

        private sealed class TypeDefinitionReferencedFileService : SourceFileReferencedFileService, ITypeDefinitionReferencedFileService, IExportsChangedDeferralApprover, IQualifiedSource, IDependencyTargetExportChanged
        {
            private readonly object _lock = new object();

            /// <summary>
            /// During the <see cref="HandleLoadCompleteForDeferralAsync"/> phase, the PendingResolves will be populated to indicate
            /// which type controls are expected to resolve to this type def. Once they all have been resolved, we can proceed
            /// with sending out export changed notifications
            /// </summary>
            private HashSet<Envoy> _pendingResolves;

            /// <summary>
            /// We capture dependencies on the envoys holding the control type definition so that we can defer sending
            /// our export changed notifications until those type control type definitions have been consumed since deferring is
            /// limited to a single scope.
            /// </summary>
            private NationalInstruments.Linking.DependencyCollection _dependencies;

            /// <summary>
            /// A task completion source that's left pending until we have processed our <see cref="OnExportsChangedAsync"/>
            /// after load.
            /// </summary>
            private TaskCompletionSource<bool> _loadDeferral;

            /// <summary>
            /// Returns true if there are envoys pending a save
            /// </summary>
            private bool HasEnvoysPendingSave
            {
                get
                {
                    var envoy = AssociatedEnvoy;
                    if (envoy is null)
                        return false;

                    return Project.IsContainedInLinkedEnvoyStorage(envoy, DeferredEnvoysStorageKey);
                }
            }

            /// <summary>
            /// We defer exports changed notifications while we are resolving any references to our type definition
            /// so the field registry window does not clear/re-show. We also defer if there are any envoys pending a save
            /// and the ReferenceDefinition hasn't been persisted yet so we don't call back to the builtin folder loader with
            /// a ReferenceDefinition that may not exist on disk yet.
            /// </summary>
            public bool ShouldDeferExportsChangedNotifications => _loadDeferral != null && !ReferencedFileLoaded || HasEnvoysPendingSave || _pendingResolves != null;

            /// <inheritdoc/>
            public DependencyCollection Dependencies
            {
                get
                {
                    if (_dependencies == null)
                        NationalInstruments.Linking.DependencyCollection.Create(this, _setDependencyCollection);

                    return _dependencies;
                }
            }

            /// <inheritdoc/>
            public IQualifiedScope ParentScope => AssociatedEnvoy?.ParentScope;

            private static readonly Guid DeferredEnvoysStorageKey = new Guid("{96997B7E-70FF-4B17-A9FA-703D97E98623}");

            private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection = (s, d) =>
            {
                ((TypeDefinitionReferencedFileService)s)._dependencies = d;
            };

            /// <inheritdoc/>
            public async Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
            {
                // We only care about events that come through the resolve process which is invoked during the deferred
                // onexportschanged handling.
                if (!data.IsForResolve || (!(AssociatedEnvoy?.ReferenceDefinition is TypeDefinition) || !AssociatedEnvoy.Rooted))
                    return;

                // Mark the resolve received
                lock (_lock)
                {
                    if (_pendingResolves is null)
                        return;

                    // The envoy may not be in the set, since resolves of other envoys also pass
                    // the filter above; Remove then returns false and such a resolve is ignored.
                    if (!_pendingResolves.Remove(envoy))
                        return;
                    // Only the resolve that empties the set continues past here, so the deferred
                    // notifications and the load deferral are released once per load.
                    if (_pendingResolves.Count != 0)
                        return;

                    // We've received all of the expected resolves
                    _pendingResolves = null;
                }

                // The exception is captured before rethrowing so the finally block can fault or
                // cancel the load deferral with it instead of reporting success.
                Exception handledException = null;
                try
                {
                    // We received all expected resolves, now process any deferred onexportschanged notifications
                    await SendDeferredExportsChangedNotificationsAsync();

                    // We've resolved our dependencies
                    Dependencies.Clear(this);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    handledException = e;
                    throw;
                }
                finally
                {
                    // The deferral is completed whether sending succeeds or fails, so callers of
                    // WaitForInitialOnExportsChangedAfterLoadAsync are never left waiting on this
                    // path.
                    CompleteLoadDeferral(handledException);
                }
            }

            /// <inheritdoc/>
            public override Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
            {
                return DoLoadAsync(stream: null, loadOptions);
            }

            /// <inheritdoc/>
            public override Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
            {
                return DoLoadAsync(stream, loadOptions);
            }

            /// <inheritdoc/>
            protected override void OnDetaching(Envoy associatedEnvoy)
            {
                // Dependencies, pending resolves and the load deferral are all torn down on detach
                // so a late resolve cannot act on an envoy this service no longer serves, and
                // waiters see a cancellation.
                Dependencies.Clear(this);

                lock (_lock)
                {
                    _pendingResolves = null;
                }
                CompleteLoadDeferral(cancel: true);

                base.OnDetaching(associatedEnvoy);
            }

            /// <inheritdoc/>
            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                Dependencies.Clear(this);

                lock (_lock)
                {
                    _pendingResolves = null;
                }

                // During a refresh the load deferral is left pending so that waiters keep waiting
                // across the refresh instead of being cancelled.
                if (!Refreshing)
                    CompleteLoadDeferral(cancel: true);

                base.OnModelClosing(associatedEnvoy);
            }

            /// <inheritdoc/>
            protected override async Task OnModelSavedAsync(Envoy associatedEnvoy)
            {
                if (associatedEnvoy.ReferenceDefinition != null)
                {
                    // The type cache is updated after every save, but deferred notifications go
                    // out only when this was the last envoy in the shared pending-save set; with
                    // other saves still in flight the count is nonzero and sending waits for those
                    // saves.
                    var numberOfDeferredEnvoys = RemoveDeferredEnvoyPostSave(associatedEnvoy);
                    UpdateTypeCache();

                    if (numberOfDeferredEnvoys == 0)
                        await SendDeferredExportsChangedNotificationsAsync();
                }

                await base.OnModelSavedAsync(associatedEnvoy);
            }

            /// <inheritdoc/>
            protected override Task OnModelSavingAsync(Envoy associatedEnvoy)
            {
                // Registering the envoy before the save starts makes HasEnvoysPendingSave true for
                // the whole save, which keeps ShouldDeferExportsChangedNotifications deferring
                // until OnModelSavedAsync removes it.
                if (associatedEnvoy.ReferenceDefinition != null)
                    AddDeferredEnvoyPreSave(associatedEnvoy);

                return base.OnModelSavingAsync(associatedEnvoy);
            }

            /// <summary>
            /// This envoy service needs to defer sending export changed notifications while the envoy is saving to avoid calling back
            /// and getting stale copies of the builtin folder. We must wait to raise onexportschanged notifications until all of the
            /// saving envoys have been saved all the way out to disk.
            /// </summary>
            private void AddDeferredEnvoyPreSave(Envoy envoy)
            {
                // The set lives in linked envoy storage under a fixed key, so every envoy sharing
                // that storage adds to and removes from the same set; for example two envoys
                // saving at once give a count of 2, and only the second completed save brings it
                // to 0.
                var deferredEnvoys = Project.GetOrCreateFromLinkedEnvoyStorage<HashSet<Envoy>>(envoy, DeferredEnvoysStorageKey);
                deferredEnvoys.Add(envoy);
            }

            /// <summary>
            /// Called once the save is complete. Removes the pending save envoy that we deferred export changed notification to avoid getting
            /// stale copies of the builtin folder. Once all envoys have been saved, we send the deferred notifications.
            /// </summary>
            private int RemoveDeferredEnvoyPostSave(Envoy envoy)
            {
                HashSet<Envoy> deferredEnvoys;
                if (Project.TryGetFromLinkedEnvoyStorage<HashSet<Envoy>>(envoy, DeferredEnvoysStorageKey, out deferredEnvoys))
                {
                    deferredEnvoys.Remove(envoy);
                    var numberOfDeferredEnvoys = deferredEnvoys.Count;
                    // The storage entry is cleared once the set is empty so that
                    // HasEnvoysPendingSave reads false again; both branches return the remaining
                    // count, and 0 when no set was stored.
                    if (numberOfDeferredEnvoys == 0)
                    {
                        Project.ClearFromLinkedEnvoyStorage(envoy, DeferredEnvoysStorageKey);
                        return numberOfDeferredEnvoys;
                    }
                    return numberOfDeferredEnvoys;
                }
                return 0;
            }

            private async Task<ILockedSourceFile> DoLoadAsync(Stream stream, EnvoyLoadOptions loadOptions)
            {
                // This is decided before the base load runs, because after loading
                // ReferencedFileLoaded would already be true and the first load could no longer be
                // recognised.
                var shouldDefer = CalculateShouldDeferForLoad();

                var fileLock = await (stream == null ? base.LoadAsync(loadOptions) : base.LoadFromStreamAsync(stream, loadOptions));

                // If we should defer, now that we've completed the load of the type definition's control
                // type definitions, we'll need to create dependencies on those envoys.
                if (shouldDefer)
                    await HandleLoadCompleteForDeferralAsync(fileLock);

                return fileLock;
            }

            /// <summary>
            /// Determines if we have this data in memory or if we need to load it from the referenced file
            /// </summary>
            private bool CalculateShouldDeferForLoad()
            {
                if (!ReferencedFileLoaded)
                {
                    lock (_lock)
                    {
                        // Checked again under the lock so that two concurrent loads cannot both
                        // create a deferral; only the first one sets up _loadDeferral and the
                        // empty _pendingResolves set, and only it returns true.
                        if (!ReferencedFileLoaded && _loadDeferral == null)
                        {
                            _loadDeferral = new TaskCompletionSource<bool>();
                            _pendingResolves = new HashSet<Envoy>();

                            return true;
                        }
                    }
                }

                return false;
            }

            private Task HandleLoadCompleteForDeferralAsync(ILockedSourceFile lsf)
            {
                // The resolve setup runs as a UI activity through the host's scheduled activity
                // manager, so it may run after AssociatedEnvoy has been detached; that case is
                // handled inside.
                return lsf.Envoy.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("BeginResolveToTargets", () =>
                {
                    // Our model's currently are loaded and are pulled into FuseSourceFileExtensions.BuildModelsAsync in TypeLinkingService.GetModelsForSourceFileAsync.
                    // At this point we will have guaranteed that our specialized type's type definition has been loaded because we perform a load of
                    // our referenced source file during the LoadToStageAsync. Note that this may have not actually fully completed and we won't be complete
                    // until our OnExportsChange handles the resolving of references to any of its control type definitions are complete.

                    var typeDefinition = lsf.Envoy.ReferenceDefinition as TypeDefinition;

                    // This part just adds dependencies to the type definition referencing and control type definition referencing
                    // envoys so the linking service can prevent us from sending a deferred onexportschanged event for our typedef
                    // until we've resolved all our outstanding dependencies. This ensures that our deferred exportschanged event
                    // is coming when we've got an up-to-date type information in hand.
                    List<Envoy> envoyResolves = null;
                    // With a null type definition the using statement gets null and takes no lock,
                    // and the null check below then ends the deferral.
                    using (typeDefinition?.AcquireModelReadLock())
                    {
                        if (AssociatedEnvoy is null || typeDefinition is null)
                        {
                            // We've been detached from our envoy while we waiting around.
                            // The only way this should fire is when we're closing, but the caller should have seen the scheduled activity manager is offline.
                            CompleteLoadDeferral();
                            return;
                        }

                        // We're resolving to ourselves should that cause any subsequent refreshes, but we couldn't possibly
                        // become stale since we're just re-creating ourselves.
                        envoyResolves = new List<Envoy> { typeDefinition.ReferencingEnvoy };

                        // Go get every type def referencing envoy that is referencing a type control type
                        foreach (var def in typeDefinition.AssociatedControls.Select(def => def.ReferencingEnvoy))
                            envoyResolves.Add(def);
                        
                        // Keep track of the envoys we expect to resolve. We'll handle those resolves in the OnExportsChanged
                        // and then complete the deferred load and send the onexportschanged after we've resolved to all of them.
                        lock (_lock)
                        {
                            // There shouldn't be any yet, but bad things will result if there are, so log an error.
                            if (_pendingResolves.Count > 0)
                            {
                                var logMessage = new StringBuilder();
                                logMessage.AppendLine(FormattableString.Invariant($"{AssociatedEnvoy.MakeDebugAbsoluteQualifiedName()}: Should not have outstanding resolves when this method is called"));
                                foreach (var envoy in _pendingResolves)
                                    logMessage.AppendLine(FormattableString.Invariant($"{envoy.MakeDebugAbsoluteQualifiedName()} is still pending resolve"));

                                Log.ReportError(840843940u, logMessage.ToString());
                            }

                            // Expected resolves are added under the lock because
                            // OnExportsChangedAsync removes from the same set from another
                            // context.
                            _pendingResolves.AddRange(envoyResolves);
                        }

                        // If we have dependencies, then we've been loaded twice and billions of bad things will result.
                        // The dependencies are also used to trigger sending deferred exportschanged events, so this is important.
                        if (Dependencies.Count() > 0)
                        {
                            var logMessage = new StringBuilder();
                            logMessage.AppendLine(FormattableString.Invariant($"{AssociatedEnvoy.MakeDebugAbsoluteQualifiedName()}: Should not have any existing dependencies at this point"));
                            foreach (var dep in Dependencies)
                            {
                                var source = dep.Source;
                                var extraDetails = source is Content ? ": " + ((Content)source).Identifier.ToString() : String.Empty;
                                logMessage.AppendLine(FormattableString.Invariant($"  {dep.GetType().Name} from {source.GetType().Name}{extraDetails} to {dep.TargetName}"));
                            }

                            Log.ReportError(705821528u, logMessage.ToString());
                        }
                    }

                    // Add our dependencies to the referencing type control definitions and our type definition
                    foreach (var typeControlDef in envoyResolves)
                    {
                        // Our dependency object
                        var dep = new TypeDefinitionReferencedFileServiceDependency(this, typeControlDef);
                        Dependencies.Add(this, dep);
                    }
                });
            }

            private async Task SendDeferredExportsChangedNotificationsAsync()
            {
                // SendDeferredExportsChangedNotificationsAsync requires an attached envoy whose
                // reference definition is a TypeDefinition; the cast below relies on that.
                Log.Assert(3033694485u, AssociatedEnvoy != null && AssociatedEnvoy.ReferenceDefinition as TypeDefinition is not null, "Must be attached and loaded");
                var typeDefinition = (TypeDefinition)AssociatedEnvoy.ReferenceDefinition;
                // Deferred handlers are processed only when the type definition itself is not
                // deferring and the linker is either not deferring or already processing
                // exports-changed notifications.
                if (ShouldForceProcessingOfDeferredHandlers(typeDefinition))
                {
                    // Since we're the last "block" to activate the deferred onexportschanged, we'd prefer to time this so
                    // that we raise onexportschanged for our type definition under a shared transaction since that will
                    // allow us the best possible chance of ordering our export changed so that the field registry window
                    // gets the latest data in the correct order (instead of having it help us by validating allowed types).
                    // However, we can't synchronously transact while a linker transaction is already active. Therefore, let's
                    // activate deferral after the current transaction has committed, which is the next best time.
                    await typeDefinition.ParentScope.Linker.ProcessDeferredOnExportsChangedAsync();
                }
            }

            /// <summary>
            /// Helper to determine if we should force deferred handling of onexportschanged and notify any listeners
            /// that might be deferring notifications based on the ShouldDeferExportsChangedNotifications property.
            /// </summary>
            private bool ShouldForceProcessingOfDeferredHandlers(TypeDefinition typeDefinition)
            {
                // The type definition's ShouldDeferExportsChangedNotifications is checked first;
                // while it is still true, neither sending nor cache updating is forced.
                return !typeDefinition.ShouldDeferExportsChangedNotifications && (!typeDefinition.ParentScope.Linker.ShouldDeferOnExportsChangedHandling || typeDefinition.ParentScope.Linker.ProcessingOnExportsChanged);
            }

            /// <summary>
            /// This is needed for a quite hairy problem. We can't alter type cache state during environment refreshing because during environment refreshing,
            /// the package manager don't have access to structure editor docs so it will not be able to update the highlighting of different constructs and
            /// lead to inconsistent environment state between the package manager and in-memory environment constructs. However, at certain point,
            /// we do need to alter the type cache state (when we resave a type definition when the type cache no longer reflect it) after refreshing is finished.
            /// In this case, we hold off the type cache changed event until we know all package constructs have been updated. After the refresh has completed,
            /// we can transact (so the propertychanged event is raised), which will alter the type cache state and cause the dynamic type dependency of local constructs
            /// to be updated correctly.
            /// </summary>
            private void UpdateTypeCache()
            {
                Log.Assert(185990691u, AssociatedEnvoy != null && AssociatedEnvoy.ReferenceDefinition as TypeDefinition is not null, "Must be attached and loaded");
                var typeDefinition = (TypeDefinition)AssociatedEnvoy.ReferenceDefinition;
                if (ShouldForceProcessingOfDeferredHandlers(typeDefinition))
                {
                    // When the structural editor is not opened and the file is not dirty, Push call to update the parent's dynamic type dependency
                    // will happen when the package manager processing the package (when the package manager first processes the package and discover the
                    // package does not have a structural editor instance open it will call `Refresh()`). Recall we didn't allow the propertychange to be logged
                    // during refreshing (to prevent the package from not being processed). Therefore, we will need to enlist propertychanged now to cause the
                    // people down the line to process the refresh.
                    typeDefinition.TransactionManager.TransactTopLevel("update type cache", TransactionPurpose.Action, () =>
                    {
                        // Log the event now so it comes after all other package processing.
                        typeDefinition.TransactionRecruiter.EnlistPropertyChanged(typeDefinition, "ShouldDeferExportsChangedNotifications");
                    });
                }
            }

            /// <summary>
            /// Reset our deferral of related onexportschanged events and restart processing them.
            /// </summary>
            private void CompleteLoadDeferral(Exception exception = null, bool cancel = false)
            {
                TaskCompletionSource<bool> deferral = null;
                lock (_lock)
                {
                    // The deferral is swapped out under the lock so that only one caller ever
                    // completes it; completing a TaskCompletionSource twice would throw.
                    deferral = _loadDeferral;
                    _loadDeferral = null;
                }

                if (deferral != null)
                {
                    // An explicit cancel, or an OperationCanceledException, cancels the task; any
                    // other exception faults it, and with neither it completes successfully.
                    if (exception is OperationCanceledException || cancel)
                        deferral.SetCanceled();

                    else  if (exception != null)
                        deferral.SetException(exception);

                    else
                        deferral.SetResult(true);
                    
                }
            }

            /// <summary>
            /// Returns a task that completes once handling of onexportschanged has completed due to our load and creation of dependencies.
            /// </summary>
            public Task WaitForInitialOnExportsChangedAfterLoadAsync()
            {
                TaskCompletionSource<bool> deferral;
                lock (_lock)
                {
                    // Only the reference is read under the lock; awaiting its task happens outside
                    // so no lock is held while waiting.
                    deferral = _loadDeferral;
                }

                // When no load deferral is active, either no deferred load started or it already
                // finished, so callers continue at once.
                if (deferral == null)
                    return AsyncHelpers.CompletedTask;

                return deferral.Task;
            }

            /// <summary>
            /// Helper to verify that our lock is held, called from member functions that access the lock
            /// </summary>
            [Conditional("NONDISTRIBUTION")]
            private void VerifyLockIsHeld([CallerMemberName] string caller = null)
            {
                if (!Monitor.IsEntered(_lock))
                {
                    Log.ReportError(1885782688u, FormattableString.Invariant($"Trying to access state in {caller} without holding lock in {AssociatedEnvoy.MakeDebugAbsoluteQualifiedName()} file service"));
                }
            }

            /// <summary>
            /// Helper class to build dependency on the type control envoy to defer our export changed
            /// events until the control envoy has been processed/resolved.
            /// </summary>
            private sealed class TypeDefinitionReferencedFileServiceDependency : Dependency
            {
                private readonly Envoy _expectedEnvoy;

                public TypeDefinitionReferencedFileServiceDependency(IQualifiedSource source, Envoy expectedEnvoy)
                    : base(source, expectedEnvoy.MakeAbsoluteQualifiedName())
                {
                    _expectedEnvoy = expectedEnvoy;
                }

                /// <inheritdoc/>
                public override DependencyResolutionResult EvaluateResolve(Envoy addedTarget)
                {
                    // We're only concerned about events from the envoy we expected to resolve
                    if (addedTarget != _expectedEnvoy)
                        return DependencyResolutionResult.NoAction;

                    return base.EvaluateResolve(addedTarget);
                }

                /// <inheritdoc/>
                public override void EvaluateUnresolve(Envoy removedTarget, DependencyUnresolveReason reason)
                {
                    // We need to unresolve in situations where our loaded source changes to remove our ability to
                    // build our type definition.
                }
            }
        }
    }
}
