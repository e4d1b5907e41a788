using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides compiling services for a target.
    /// </summary>
    public abstract class TargetServices : EnvoyService, ITargetCompilerServices
    {
        /// <summary>
        /// Gets an instance of the compiler for the target.
        /// </summary>
        public abstract TargetCompiler Compiler { get; }

        /// <summary>
        /// Used by DeployIT.
        /// </summary>
        public abstract TargetDeployer DeployTarget { get; }

        /// <summary>
        /// Gets an instance of the target in case of real-time execution.
        /// </summary>
        public abstract IExecutionTarget ExecutionTarget { get; }

        /// <summary>
        /// Get the target type name in string
        /// </summary>
        public virtual string TargetTypeName
        {
            get { return GetType().ToString(); }
        }

        /// <summary>
        /// Gets the IDebugTargets for this target.
        /// In most cases, there should be one IDebugTarget that owns its build products, including GetExternalSourceCode
        /// paths. They can also delegate to another debug target (e.g. RtTargetServices) which might own source
        /// code paths. This method also supports such cases.
        /// </summary>
        public IEnumerable<IDebugTarget> DebugTargets
        {
            get
            {
                // Snapshot the envoy once so the null check and the later calls see the same
                // value.
                var targetEnvoy = AssociatedEnvoy;
                if (targetEnvoy == null)
                {
                    // A detached service has no envoy, so there are no debug targets rather than
                    // an error.
                    return Enumerable.Empty<IDebugTarget>();
                }

                using (targetEnvoy.AcquireModelReadLock())
                {
                    // Walks from the target outward and takes the first envoy that offers any
                    // IDebugTarget, so a nearer envoy hides its ancestors' services.
                    var debugTargets =
                        targetEnvoy.GetSelfAndAncestors()
                                    .OfType<Envoy>()
                                    .Select(selfOrAncestor => selfOrAncestor.QueryService<IDebugTarget>())
                                    .FirstOrDefault(debugTargets1 => debugTargets1.Any());

                    // FirstOrDefault yields null when no envoy offers the service; the result is
                    // copied to a list so nothing is enumerated after the read lock is released.
                    return debugTargets == null || !debugTargets.Any()
                               ? Enumerable.Empty<IDebugTarget>()
                               : debugTargets.ToList();
                }
            }
        }

        /// <summary>
        /// Scheduled Activity Manager
        /// </summary>
        protected IScheduledActivityManager ScheduledActivityManager => Host.GetSharedExportedValue<IScheduledActivityManager>();

        /// <summary>
        /// Called when this Target Service is attached to its associated Target.
        /// </summary>
        /// <param name="associatedEnvoy">Associated Target Envoy.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // The scope service must be set before registering the name callback, because
            // TargetEnvoy reads through it.
            _scopeService = associatedEnvoy.GetTargetScopeService();
            Verifier.VerifyValueIsNotNull(_scopeService, nameof(_scopeService));
            RegisterAbsoluteNameChangedCallback();
        }

        /// <summary>
        /// Called when this Target Service is detaching from its associated Target.
        /// </summary>
        /// <param name="associatedEnvoy">
        /// Associated Target Envoy.
        /// </param>
        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            // Cancel first so the waits started in OnDetach only cover compiles that are already
            // winding down.
            Compiler?.CancelAllCompiles();
            AnyMocCompiler?.OnTargetCompilerDetaching(TargetCompilerIdentity);
            // The identity is captured here, while the scope service still exists; after OnDetach
            // clears it, TargetEnvoy is null and the identity can no longer be computed.
            _detachedTargetCompilerIdentity = TargetCompilerIdentity;

            base.OnDetaching(associatedEnvoy);
        }

        /// <summary>
        /// Called when this Target Service is detaching from its associated Target.
        /// </summary>
        /// <param name="associatedEnvoy">
        /// Associated Target Envoy.
        /// </param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Unregister while _scopeService is still set, since TargetEnvoy depends on it.
            UnregisterAbsoluteNameChangedCallback();
            _scopeService = null;
            // Fire and forget: detaching does not block on running compiles, and cleanup happens
            // later.
            AsyncHelpers.IgnoreAwait(CleanUpCompilerAfterCompilesCompleteAsync(), nameof(OnDetach));

            base.OnDetach(associatedEnvoy);
        }

        private Task CleanUpCompilerAfterCompilesCompleteAsync()
        {
            // Cleanup runs as a UI activity; ConfigureAwait(true) keeps CleanUpCompiler on that
            // context after the wait.
            return ScheduledActivityManager.RunUIActivityIfNecessaryAsync(nameof(CleanUpCompilerAfterCompilesCompleteAsync), async () =>
                {
                    await WaitForAllCompilesToCompleteAsync().ConfigureAwait(true);
                    CleanUpCompiler();
                });
        }

        private Task WaitForAllCompilesToCompleteAsync()
        {
            var tasks = new List<Task>();
            if (Compiler != null)
            {
                tasks.Add(Compiler.WaitForAllCompilesToCompleteAsync());
            }

            if (AnyMocCompiler != null)
            {
                // Uses the identity saved in OnDetaching, because the live identity is no longer
                // available after detach.
                tasks.Add(AnyMocCompiler.WaitForAllCompilesToCompleteAsync(_detachedTargetCompilerIdentity));
            }

            // With no compilers, WhenAll over an empty list completes at once.
            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Clean compiler for further reuse for debug/release.
        /// </summary>
        protected virtual void CleanUpCompiler()
        {
        }

        private TargetCompilerIdentity _detachedTargetCompilerIdentity;

        private ITargetScopeService _scopeService;

        /// <summary>
        /// Gets the Envoy of the target associated with this Target Services instance.
        /// </summary>
        protected virtual Envoy TargetEnvoy => _scopeService?.Envoy;

        /// <summary>
        /// Gets the absolute qualified name of the target associated with this Target Services instance.
        /// </summary>
        protected QualifiedName TargetCompilerName => TargetEnvoy.MakeAbsoluteQualifiedName();

        /// <summary>
        /// Gets the TargetCompilerIdentity for the compiled that corresponds with the Target Services instance.
        /// </summary>
        protected TargetCompilerIdentity TargetCompilerIdentity => new TargetCompilerIdentity(TargetEnvoy.Identifier, TargetCompilerName);

        /// <summary>
        /// Read on every access, never cached, so it follows the current project.
        /// </summary>
        private AnyMocCompiler AnyMocCompiler => AssociatedEnvoy.Project.GetAnyMocCompiler();

        /// <summary>
        /// Get the target deployer if one is associated with the target.
        /// </summary>
        /// <param name="deployTargetEnvoyName">Full path to the target containing the desired deployer.</param>
        /// <returns>Target deployer</returns>
        public TargetDeployer GetTargetDeployer(QualifiedName deployTargetEnvoyName)
        {
            // An orphaned service has no usable envoy, so it returns null instead of resolving.
            if (_scopeService == null || !_scopeService.Envoy.IsValidState())
            {
                // Return null if this Target Services instance is orphaned.
                return null;
            }

            using (TargetEnvoy.AcquireModelReadLock())
            {
                // First() throws if the name resolves to nothing or the target has no compiler
                // services; callers must pass a name that exists.
                var compilerServices = TargetEnvoy.Project
                  .Resolve(deployTargetEnvoyName)
                  .First()
                  .QueryInheritedService<ITargetCompilerServices>();
                return compilerServices.First().DeployTarget;
            }
        }

        /// <summary>
        /// Determines whether the item with the given absolute name is associated with a by-reference root.
        /// </summary>
        /// <param name="itemAbsoluteQualifiedName">The absolute qualified name of the item.</param>
        /// <returns>True if any resolved envoy is associated with a by-reference root.</returns>
        protected bool IsAssociatedWithByReferenceRoot(QualifiedName itemAbsoluteQualifiedName)
        {
            // Must have a target scope service to resolve the item.
            var targetScopeService = AssociatedEnvoy.GetTargetScopeService();
            // Each null-conditional step falls back to false when the service, scope or resolution
            // is missing.
            return targetScopeService?.TargetScope?.Resolve(itemAbsoluteQualifiedName)?
                .Any(e => e.IsAssociatedWithByReferenceRoot()) ?? false;
        }

        /// <summary>
        /// Callback to notify derived classes that the target name has changed
        /// </summary>
        /// <param name="newTargetName">new target name</param>
        protected virtual void TargetNameChanged(QualifiedName newTargetName)
        {
        }

        /// <summary>
        /// The factories provided by service providers on the target itself that implement ITargetCompileHandlerFactory.
        /// Factories are not versioned by the root that provides them.
        /// </summary>
        protected IEnumerable<ITargetCompileHandlerFactory> SpecializedTargetCompilerFactories
        {
            get
            {
                var target = AssociatedEnvoy;
                if (target == null)
                {
                    return Enumerable.Empty<ITargetCompileHandlerFactory>();
                }

                using (target.AcquireModelReadLock())
                {
                    // Copied to a list so the query completes while the read lock is held.
                    return target.QueryService<ITargetCompileHandlerFactory>().ToList();
                }
            }
        }

        /// <summary>
        /// Register event to get callback when absolute name of the target changes
        /// </summary>
        protected void RegisterAbsoluteNameChangedCallback()
        {
            TargetEnvoy.RegisterAbsoluteNameChangedCallback(AbsoluteNameChangedHandler);
        }

        /// <summary>
        /// Unregister event to get callback when absolute name of the target changes
        /// </summary>
        protected void UnregisterAbsoluteNameChangedCallback()
        {
            TargetEnvoy.UnregisterAbsoluteNameChangedCallback(AbsoluteNameChangedHandler);
        }

        /// <summary>
        /// Event handler to handle absolute name changed event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event args</param>
        private void AbsoluteNameChangedHandler(object sender, EnvoyNameChangeEventArgs e)
        {
            var targetName = e.Envoy.MakeAbsoluteQualifiedName();
            // The compiler is updated before derived classes are notified, so their overrides see
            // the new name.
            if (Compiler != null)
            {
                Compiler.TargetName = targetName;
            }

            TargetNameChanged(targetName);
        }

        /// <summary>
        /// Handles anything required in both the proxy and non-proxy world.
        /// This should be called after all error storage, queries and callbacks for an asynchronous compile deliverable are complete.
        /// That means it should be called:
        ///  1. Only in deliver since there are no errors for modules <= In Compilation
        ///  2. After everything else.
        ///         
        /// In particular, after:
        ///  1. Error storage because it may clear previous compile errors, which need to be kept in sync with device/platform compile errors.
        /// </summary>
        /// <param name="compiler">The compiler for the target itself - may be null</param>
        /// <param name="buildSpec">The build spec that has been (attempted) to be serviced by the compiler</param>
        /// <param name="oldDependencies">A cumulative list of previously compiled dependencies so that items that are removed can be forced to compile</param>
        /// <param name="matchBitfile">Clear module bit file propagation error if it is in match with the compiled bit file.</param>
        protected void HandlePostCompileErrorClearing(TargetCompiler compiler, BuildSpec buildSpec, IEnumerable<CompileSpecification> oldDependencies, bool matchBitfile)
        {
            // Must run last in delivery, after error storage, or cleared errors can go out of sync
            // with device or platform errors.
            CompilerService.HandlePostCompileErrorClearing(this, AnyMocCompiler, compiler, buildSpec, ScheduledActivityManager, oldDependencies, matchBitfile, Project.GetTargetCompilerLookup());
        }
    }
}
