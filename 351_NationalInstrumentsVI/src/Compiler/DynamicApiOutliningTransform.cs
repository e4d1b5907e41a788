using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Dfir transform that outlines a dfir root to create a dynamic API dfir root and wire up
    /// the <see cref="DfirRoot.DynamicDispatchFunction"/> within the original root to the dynamic API root.
    /// </summary>
    public sealed class DynamicApiOutliningTransform : IDfirTransform
    {
        private readonly IScheduledActivityManager _scheduledActivityManager;
        private readonly IAnyMocCompiler _anyMocCompiler;
        private readonly ITargetCompiler _targetCompiler;

        /// <summary />
        public DynamicApiOutliningTransform(IScheduledActivityManager scheduledActivityManager, IAnyMocCompiler anyMocCompiler, ITargetCompiler targetCompiler)
        {
            _scheduledActivityManager = scheduledActivityManager;
            _anyMocCompiler = anyMocCompiler;
            _targetCompiler = targetCompiler;
        }

        /// <summary />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Outlining only needs to occur for dynamic dispatch VIMs
            if (dfirRoot.RuntimeType != DfirRootRuntimeType.FunctionType || !dfirRoot.IsDynamicDispatch)
            {
                return;
            }

            // It's really an assumption that the compile specification is a method (since it could feasibly be
            // a VI, class, code interface, etc)
            var dynamicApiCompileSpec = DynamicApiHelper.CreateDynamicApiCompileSpecificationFromMethodCompileSpecification(dfirRoot.CompileSpecification);

            // Outline the root to create a root for execution
            var dynamicApiDfirRoot = DfirRootOutliner.OutlineDfirRootRunnableExistenceDependencyInvalidateIfNewer(dfirRoot, dynamicApiCompileSpec.Name, dynamicApiCompileSpec.BuildSpec, _targetCompiler);

            // Represent the dispatch relationship with a semantic analysis link
            dynamicApiDfirRoot.AddDependency(dynamicApiDfirRoot, new MethodCallLinkingDependency(dfirRoot.NameAsDependencyName));

            // Force the root to be only a dynamic API. It cannot be both or it is invalid.
            dynamicApiDfirRoot.RuntimeType = DfirRootRuntimeType.DynamicApiType;

            // Copy over the declaring type so that future transforms may use it when searching for a member
            DeclaringTypeHelper.SetDeclaringType(dynamicApiDfirRoot, DeclaringTypeHelper.GetDeclaringType(dfirRoot));
            DeclaringTypeHelper.SetDeclaringTypeCompileSpecification(dynamicApiDfirRoot, DeclaringTypeHelper.GetDeclaringTypeCompileSpecification(dfirRoot));

            // Now that we have a new Dfir root, we need to kick off a manager for its analysis. That includes semantic analysis
            // and transforms.
            IDfirTransform[] preSemanticTransforms = new IDfirTransform[]
            {
                new ComputeErrorsToReflectTransform(), 
                new ReflectErrorsTransform(CompilePhase.PreSemantic)
            };
                
            // Both phases only compute and reflect errors; no other transforms run on the outlined
            // root.
            IDfirTransform[] postSemanticTransforms = new IDfirTransform[]
            {
                new ComputeErrorsToReflectTransform(),
                new ReflectErrorsTransform(CompilePhase.PostSemantic)
            };

            var dfirTransformManager = new StandardMocTransformManager(dynamicApiCompileSpec, dynamicApiDfirRoot, preSemanticTransforms, postSemanticTransforms, _scheduledActivityManager);
            var progress = new ProgressToken("Execute");
            // Semantic analysis of the outlined root is requested through the compiler and uses
            // the caller's cancellation token.
            _anyMocCompiler.RequestSemanticAnalysis(dfirTransformManager, cancellationToken, progress);
        }
    }
}
