/*
 * Holds back compile triggers until dependency registration is reported and every queued
 * dependency has been resolved and initialized. UpdateDependenciesToInitialize replaces the
 * pending set and schedules a UI activity at the envoy's priority. That activity resolves the
 * snapshot concurrently, moving each dependency from pending to initialized whether it succeeds or
 * fails. Whichever of registration completion or an initialization pass finds nothing left to wait
 * for calls OnOperationComplete. Both sets are guarded by one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler
{
    internal sealed class DependencyInitializationCompileDeferringOperationHandler : CompileDeferringOperationHandler
    {
        /// <summary>
        /// Starts false, so triggers are deferred from construction until
        /// OnDependencyRegistrationComplete sets it.
        /// </summary>
        private bool _areDependenciesRegistered = false;
        private readonly CompilerService _compilerService;
        private readonly object _lock = new object();

        private readonly CompilerQualifiedDependencyManager _dependencyManager;
        /// <summary>
        /// Target names already attempted, so a repeated request for the same name is not
        /// initialized again.
        /// </summary>
        private HashSet<QualifiedName> _initializedDependenciesSet = new HashSet<QualifiedName>();
        private HashSet<IQualifiedDependency> _dependenciesNeedingInitializationSet = new HashSet<IQualifiedDependency>();

        public DependencyInitializationCompileDeferringOperationHandler(CompilerService service, CompilerQualifiedDependencyManager dependencyManager)
            : base(service)
        {
            _compilerService = service;
            _dependencyManager = dependencyManager;
        }

        internal void UpdateDependenciesToInitialize(IEnumerable<IQualifiedDependency> updatedDependenciesNeedingInitialization)
        {
            lock (_lock)
            {
                // Ensure we're excluding the dependencies that have successfully been initialized.
                HashSet<IQualifiedDependency> updatedDependenciesNeedingInitializationSet = new HashSet<IQualifiedDependency>();
                HashSet<QualifiedName> updatedInitializedDependenciesSet = new HashSet<QualifiedName>();
                // Example: if A was initialized before and the new list holds A and B, A stays in
                // the initialized set and only B is queued; an initialized name absent from the
                // new list is dropped, so it would be initialized again if requested later.
                foreach (var updatedDependency in updatedDependenciesNeedingInitialization)
                {
                    var updatedDependencyTargetName = updatedDependency.TargetName;
                    if (_initializedDependenciesSet.Contains(updatedDependencyTargetName))
                    {
                        updatedInitializedDependenciesSet.Add(updatedDependencyTargetName);
                    }
                    else
                    {
                        updatedDependenciesNeedingInitializationSet.Add(updatedDependency);
                    }
                }

                _initializedDependenciesSet = updatedInitializedDependenciesSet;
                _dependenciesNeedingInitializationSet = updatedDependenciesNeedingInitializationSet;

                RestartDependencyInitialization();
            }
        }

        public override bool ShouldDeferTrigger
        {
            get
            {
                lock (_lock)
                {
                    // Defers until registration is done and the pending set is empty.
                    return !_areDependenciesRegistered || _dependenciesNeedingInitializationSet.Count != 0;
                }
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Clear out our current dependency collections to ensure
                // we don't try to initiailze or resolve any dependencies
                // we don't need to.
                _initializedDependenciesSet = new HashSet<QualifiedName>();
                _dependenciesNeedingInitializationSet = new HashSet<IQualifiedDependency>();
            }

            base.Dispose(isDisposing);
        }

        internal void RestartDependencyInitialization()
        {
            lock (_lock)
            {
                // If we have no more dependencies needing to be initialized, don't queue a new task
                if (_dependenciesNeedingInitializationSet.Count == 0)
                {
                    // With nothing pending no activity is scheduled, so the trigger is released
                    // only by registration completion or an earlier pass.
                    return;
                }

                // We want to run dependency initialization at the same priority as the envoy associated with this graph.
                // This can either be envoy priority, interface priority or optimization priority based on the category
                // of the associated envoy.
                var envoyPriority = _compilerService.AssociatedEnvoy.AssociatedWorkerPriority;
                // The task gets a snapshot because completions remove entries from the live set
                // while it runs.
                var dependenciesNeedingInitializationList = _dependenciesNeedingInitializationSet.ToList();
                _compilerService.ScheduledActivityManager.RunUIActivityAsync(envoyPriority,
                    "Initialize dependencies required for Semantic Analysis", async token => await InitializeDependenciesAsync(dependenciesNeedingInitializationList, token)
                    ).IgnoreAwait();
            }
        }

        internal void OnDependencyRegistrationComplete()
        {
            _areDependenciesRegistered = true;
            // Registration releases the trigger only when nothing is pending; otherwise the
            // initialization pass releases it once its batch finishes.
            if (!ShouldDeferTrigger)
            {
                OnOperationComplete();
            }
        }

        async
        Task
        InitializeDependenciesAsync(List<IQualifiedDependency> dependenciesNeedingInitializationList, CancellationToken cancellationToken)
        {
            var tasks = new List<Task>();
            foreach (var dependency in dependenciesNeedingInitializationList)
            {
                tasks.Add(TryResolveAndInitializeDependencyAsync(dependency));
            }

            // Each task swallows exceptions that ExceptionHelper.ShouldExceptionBeCaught accepts,
            // so only other exceptions can fault this wait.
            await Task.WhenAll(tasks);

            // Rechecked because registration may still be pending or newer dependencies may have
            // been queued during the pass.
            if (!ShouldDeferTrigger)
            {
                OnOperationComplete();
            }
        }

        private async Task TryResolveAndInitializeDependencyAsync(IQualifiedDependency dependency)
        {
            try
            {
                // Success and a caught failure are treated alike: the dependency is moved to the
                // initialized set below either way.
                await dependency.ResolveAndInitializeAsync();
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
            }

            // Make sure we remember that this dependency has already been initialized to avoid
            // dependency initialization getting stuck in a loop.
            lock (_lock)
            {
                _dependenciesNeedingInitializationSet.Remove(dependency);
                _initializedDependenciesSet.Add(dependency.TargetName);
            }
        }
    }
}
