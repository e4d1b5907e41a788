using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// Keeps the dependencies registered with a scope resolved: each dependency stands for the envoys found under its
    /// target name in its source's scope. When envoys are added, removed or renamed the linker offers the new targets
    /// to the dependencies and takes the lost ones away. Updates can be batched (<see cref="BeginLinkerUpdates"/>),
    /// and the export change notifications that resolving sends can be deferred to the end of a batch
    /// (<see cref="BeginBatchDeferExportsChanged"/>).
    /// </summary>
    public sealed class Linker
    {
        private readonly IQualifiedScope _scope;
        private readonly List<IQualifiedDependency> _dependencies = new List<IQualifiedDependency>();
        private readonly List<DeferredExportsChanged> _deferred = new List<DeferredExportsChanged>();
        private readonly List<Action<QualifiedName, QualifiedName>> _absoluteNameChangedCallbacks = new List<Action<QualifiedName, QualifiedName>>();
        private int _updateDepth;
        private int _deferDepth;
        private bool _relinkPending;

        /// <summary>
        /// Initializes a new linker.
        /// </summary>
        /// <param name="scope">The scope the dependencies are resolved in when their source names none.</param>
        public Linker(IQualifiedScope scope)
        {
            _scope = scope;
        }

        /// <summary>Gets whether export change notifications are being deferred.</summary>
        public bool ShouldDeferOnExportsChangedHandling => _deferDepth > 0;

        /// <summary>Gets whether deferred export change notifications are being sent.</summary>
        public bool ProcessingOnExportsChanged { get; private set; }

        /// <summary>Gets the dependencies registered with the linker.</summary>
        public IEnumerable<IQualifiedDependency> Dependencies => _dependencies.ToList();

        /// <summary>
        /// Registers a dependency and resolves it.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        public void Register(IQualifiedDependency dependency)
        {
            if (!_dependencies.Contains(dependency))
            {
                _dependencies.Add(dependency);
            }
            Relink(dependency);
        }

        /// <summary>
        /// Unregisters a dependency; its targets are dropped without notification.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        public void Unregister(IQualifiedDependency dependency)
        {
            _dependencies.Remove(dependency);
        }

        /// <summary>
        /// Starts a batch of changes to the scope: the dependencies are relinked once, when the last batch ends.
        /// </summary>
        /// <returns>Ends the batch when disposed.</returns>
        public IDisposable BeginLinkerUpdates()
        {
            ++_updateDepth;
            return new UpdateBatch(this);
        }

        /// <summary>
        /// Tells the linker that the envoys of the scope changed: every dependency is relinked (at the end of the
        /// current batch, if one is open).
        /// </summary>
        public void ScopeChanged()
        {
            if (_updateDepth > 0)
            {
                _relinkPending = true;
                return;
            }
            RelinkAll();
        }

        /// <summary>
        /// Tries again to resolve the dependencies that have no target.
        /// </summary>
        /// <param name="envoy">The envoy whose dependencies changed (all unresolved dependencies are tried).</param>
        public void ReevaluateUnresolvedDependencies(Envoy envoy)
        {
            foreach (var dependency in Dependencies.Where(d => !d.QualifiedTargets.Any()))
            {
                Relink(dependency);
            }
        }

        /// <summary>
        /// Brings the targets of a dependency in line with the envoys found under its target name.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        public void Relink(IQualifiedDependency dependency)
        {
            var scope = dependency.Source?.ParentScope ?? _scope;
            var found = dependency.TargetName == null || dependency.TargetName.IsEmpty || scope == null
                ? new List<Envoy>()
                : scope.Resolve(dependency.TargetName, new ResolveOptions(AutoResolveModes.Auto))
                    .Where(target => target.Rooted && dependency.CanResolveTo(target))
                    .Distinct()
                    .ToList();
            var current = dependency.QualifiedTargets.ToList();
            foreach (var lost in current.Where(target => !found.Contains(target)))
            {
                dependency.EvaluateUnresolve(lost, lost.Rooted ? DependencyUnresolveReason.TargetRenamed : DependencyUnresolveReason.TargetRemoved);
            }
            foreach (var added in found.Where(target => !current.Contains(target)))
            {
                dependency.EvaluateResolve(added);
            }
        }

        /// <summary>
        /// Starts deferring the export change notifications sent through <see cref="NotifyExportsChanged"/>.
        /// </summary>
        public void BeginBatchDeferExportsChanged()
        {
            ++_deferDepth;
        }

        /// <summary>
        /// Ends a deferral; when the last one ends the deferred notifications are sent.
        /// </summary>
        /// <returns>Completes when the notifications are sent.</returns>
        public Task EndBatchDeferExportsChangedAsync()
        {
            if (_deferDepth > 0 && --_deferDepth == 0)
            {
                return ProcessDeferredOnExportsChangedAsync();
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Sends an export change notification to an observer, or keeps it for the end of the deferral.
        /// </summary>
        /// <param name="observer">The observer.</param>
        /// <param name="envoy">The envoy whose exports changed.</param>
        /// <param name="data">What changed.</param>
        /// <returns>Completes when the observer handled it (at once when deferred).</returns>
        public Task NotifyExportsChanged(IDependencyTargetExportChanged observer, Envoy envoy, ExportsChangedData data)
        {
            if (ShouldDeferOnExportsChangedHandling)
            {
                _deferred.Add(new DeferredExportsChanged(observer, envoy, data));
                return AsyncHelpers.CompletedTask;
            }
            return observer.OnExportsChangedAsync(envoy, data);
        }

        /// <summary>
        /// Sends the deferred export change notifications, in the order they were made.
        /// </summary>
        /// <returns>Completes when every observer handled its notification.</returns>
        public async Task ProcessDeferredOnExportsChangedAsync()
        {
            ProcessingOnExportsChanged = true;
            try
            {
                while (_deferred.Count > 0)
                {
                    var next = _deferred[0];
                    _deferred.RemoveAt(0);
                    await next.Observer.OnExportsChangedAsync(next.Envoy, next.Data);
                }
            }
            finally
            {
                ProcessingOnExportsChanged = false;
                BatchedExportsChangedComplete?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when the notifications held back by a deferral have been sent.
        /// </summary>
        public event EventHandler BatchedExportsChangedComplete;

        /// <summary>
        /// Waits until no notification is held back or being sent.
        /// </summary>
        /// <returns>Completes when the held-back notifications have been sent.</returns>
        public Task WaitForDeferredExportsChangedAsync()
        {
            if (!ShouldDeferOnExportsChangedHandling && !ProcessingOnExportsChanged)
            {
                return AsyncHelpers.CompletedTask;
            }
            var completion = new TaskCompletionSource<bool>();
            EventHandler handler = null;
            handler = (sender, args) =>
            {
                BatchedExportsChangedComplete -= handler;
                completion.TrySetResult(true);
            };
            BatchedExportsChangedComplete += handler;
            return completion.Task;
        }

        /// <summary>
        /// Gets whether notifications are held back for a definition: addressed to an element of it, or to a service of
        /// the envoy that stands for it, about an envoy the query considers.
        /// </summary>
        /// <param name="queryData">The definition and the envoys considered.</param>
        /// <returns>Whether any are.</returns>
        public bool HasPendingDeferredExports(PendingDeferredExportsQueryData queryData)
        {
            var definition = queryData.DefinitionToCheck;
            return _deferred.ToList().Any(deferred =>
                (queryData.ConsiderTarget == null || queryData.ConsiderTarget(deferred.Envoy))
                && ((deferred.Observer as Element)?.GetSelfAndAncestors().Contains(definition) == true
                    || ((deferred.Observer as EnvoyService)?.AssociatedEnvoy?.ReferenceDefinition == definition && definition != null)));
        }

        /// <summary>
        /// Drops the deferred notifications of an observer about an envoy.
        /// </summary>
        /// <param name="observer">The observer.</param>
        /// <param name="envoy">The envoy.</param>
        public void RemoveDeferredObserver(IDependencyTargetExportChanged observer, Envoy envoy)
        {
            _deferred.RemoveAll(d => d.Observer == observer && d.Envoy == envoy);
        }

        /// <summary>
        /// Registers a callback told when the absolute name of an item of the scope changes.
        /// </summary>
        /// <param name="callback">Called with the old and the new name.</param>
        public void RegisterAbsoluteNameChangedCallback(Action<QualifiedName, QualifiedName> callback)
        {
            _absoluteNameChangedCallbacks.Add(callback);
        }

        /// <summary>
        /// Unregisters a callback.
        /// </summary>
        /// <param name="callback">The callback.</param>
        public void UnregisterAbsoluteNameChangedCallback(Action<QualifiedName, QualifiedName> callback)
        {
            _absoluteNameChangedCallbacks.Remove(callback);
        }

        /// <summary>
        /// Tells the callbacks that an absolute name changed.
        /// </summary>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        public void OnAbsoluteNameChanged(QualifiedName oldName, QualifiedName newName)
        {
            foreach (var callback in _absoluteNameChangedCallbacks.ToList())
            {
                callback(oldName, newName);
            }
        }

        private void RelinkAll()
        {
            _relinkPending = false;
            foreach (var dependency in Dependencies)
            {
                Relink(dependency);
            }
        }

        private void EndLinkerUpdates()
        {
            if (--_updateDepth == 0 && _relinkPending)
            {
                RelinkAll();
            }
        }

        private sealed class UpdateBatch : IDisposable
        {
            private Linker _linker;

            public UpdateBatch(Linker linker)
            {
                _linker = linker;
            }

            public void Dispose()
            {
                _linker?.EndLinkerUpdates();
                _linker = null;
            }
        }

        private sealed class DeferredExportsChanged
        {
            public DeferredExportsChanged(IDependencyTargetExportChanged observer, Envoy envoy, ExportsChangedData data)
            {
                Observer = observer;
                Envoy = envoy;
                Data = data;
            }

            public IDependencyTargetExportChanged Observer { get; }

            public Envoy Envoy { get; }

            public ExportsChangedData Data { get; }
        }
    }
}
