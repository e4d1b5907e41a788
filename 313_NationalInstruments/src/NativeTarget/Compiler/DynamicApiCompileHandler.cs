using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// A specialized compile handler that handles the emission of wrapper info into the runnable virtual instrument
    /// </summary>
    public sealed class DynamicApiCompileHandler : NativeTargetCompileHandler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="compiler">Compiler that instantiated the CompileHandler</param>
        /// <param name="scheduledActivityManager">ScheduledActivityManager handling actvities started by this target compiler</param>
        public DynamicApiCompileHandler(NativeTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager) : base(compiler, scheduledActivityManager)
        {
        }

        /// <summary>
        /// Indicates whether this handler can handle the given type
        /// </summary>
        /// <param name="runtimeType">dfir root runtime type</param>
        /// <returns>true if and only if this handler can handle the given runtime type</returns>
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Only DynamicApiType roots are accepted, and CompileCoreAsync asserts the same
            // condition.
            return runtimeType == DfirRootRuntimeType.DynamicApiType;
        }

        /// <summary>
        /// Indicates whether the default build spec is built eagerly.
        /// </summary>
        /// <returns>true</returns>
        public override bool IsDefaultBuildSpecEager()
        {
            return true;
        }

        /// <summary>
        /// Predict the compile signature of the target artifact without actually performing compilation
        /// </summary>
        /// <param name="targetDfir">The Dfir to predict the compile signature of</param>
        /// <param name="previousSignature">The compile signature from the previous cache entry</param>
        /// <returns>The predicted compile signature for targetDfir</returns>
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // Nothing special here
            return new DynamicApiCompileSignature(targetDfir.Name);
        }

        /// <summary>
        /// Compiles the specified target vi into a runnable form
        /// </summary>
        /// <param name="compileSpecification">The compile specification</param>
        /// <param name="targetDfir">The Dfir for the compile specification</param>
        /// <param name="cancellationToken">cancellation token</param>
        /// <param name="progressToken">progress token</param>
        /// <param name="compileThreadState">The parent compile thread state for nested parallel builds</param>
        public override async Task<System.Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compileSpecification, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // The first argument is the assert's identifier.
            Log.Assert(1865874408, CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");

            var cache = Compiler.Cache.DependenciesCache;
            // Each returned spec is a public API that this dynamic API dispatches to.
            var compileSpecs = cache.GetDynamicApiDependency(targetDfir.CompileSpecification);

            var newDependencies = new List<DfirDependency>();
            foreach (var compileSpec in compileSpecs)
            {
                // Every API gets four dependencies: existence and method-call linking, first on
                // the public API and then on its generated dynamic method.
                var dependencyName = compileSpec.AsDependencyName;

                // Existence dependency on the public api
                newDependencies.Add(new RunnableExistenceDependency(dependencyName));

                // Method call dependency on the public api
                newDependencies.Add(new MethodCallLinkingDependency(dependencyName));

                var dynamicApiMethodSpec = DynamicApiHelper.CreateDynamicMethodCompileSpecificationFromApiCompileSpecification(compileSpec);
                var dynamicApiName = dynamicApiMethodSpec.AsDependencyName;

                // Existence dependency on the dynamic api
                newDependencies.Add(new RunnableExistenceDependency(dynamicApiName));

                // Method call dependency on the dynamic api
                newDependencies.Add(new MethodCallLinkingDependency(dynamicApiName));
            }

            // The dependencies must be added before GetRuntimeDependencies and the status
            // evaluation below, because both read them back from targetDfir.
            targetDfir.AddDependencies(targetDfir, newDependencies);

            // ensure the required persisted data for the generated dispatch method is in our cache
            await Compiler.GetCompileInformationAsync(DynamicApiHelper.CreateDynamicMethodCompileSpecificationFromApiCompileSpecification(targetDfir.CompileSpecification), cancellationToken, progressToken, compileThreadState);

            // We delay this until the very end because our build is only complete when we've ensured that all outstanding work
            // has been fulfilled. This is closer to the "empty file" model that the other compile handlers use.
            var builtPackage = new EmptyBuiltPackage(targetDfir.CompileSpecification,
                                                     Compiler.TargetName,
                                                     GetRuntimeDependencies(targetDfir),
                                                     CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir));

            // Add to built package cache
            Compiler.AddToBuiltPackagesCache(builtPackage);

            // The dependency status is evaluated after the dependencies are added, so it reflects
            // the new ones.
            var cacheEntry = new CompileCacheEntry(CompileState.Complete, DependencyStatusUtilities.EvaluateStatusOfDependencies(targetDfir), builtPackage.Token, targetDfir.GetSemanticRevisionId());
            // The signature depends only on the name, and it matches the one that
            // PredictCompileSignatureCore produces.
            var compileSignature = new DynamicApiCompileSignature(targetDfir.Name);
            return new System.Tuple<CompileCacheEntry, CompileSignature>(cacheEntry, compileSignature);
        }

        private IEnumerable<CompileSpecification> GetRuntimeDependencies(DfirRoot targetDfir)
        {
            // Every dependency on the root becomes a runtime dependency of the package, including
            // those added above.
            return targetDfir.Dependencies.Select(red => red.DependeeName.ConvertToCompileSpecificationDuringMigration());
        }

        /// <summary>
        /// Returns a property node instance type checker to indicate if a propnode needs to be checked.
        /// </summary>
        public override PropertyNodeInstanceTypeChecker PropertyNodeChecker
        {
            get
            {
                // Always answers false, so no property node is flagged for an instance-type check.
                return new PropertyNodeInstanceTypeChecker(node => { return false; });
            }
        }
    }
}
