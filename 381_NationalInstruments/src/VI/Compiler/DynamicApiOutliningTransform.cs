namespace NationalInstruments.VI.Compiler
{
    #region Using Directives

    using System.Linq;
    using NationalInstruments.Compiler;
    using NationalInstruments.Dfir;

    #endregion

    #region DynamicApiOutliningTransform class.

    /// <summary>
    /// A DFIR transform for modifying functions that are dynamic to make them dynamic API functions.
    /// </summary>
    public sealed class DynamicApiOutliningTransform : IDfirTransform
    {
        #region fields

        private readonly Core.IScheduledActivityManager _scheduledActivityManager;
        private readonly IAnyMocCompiler _anyMocCompiler;
        #endregion

        #region constructors

        /// <summary>
        /// Constructs a new instance of the <see cref="DynamicApiOutliningTransform"/> class.
        /// </summary>
        public DynamicApiOutliningTransform(Core.IScheduledActivityManager scheduledActivityManager, IAnyMocCompiler anyMocCompiler)
        {
            _scheduledActivityManager = scheduledActivityManager;
            _anyMocCompiler = anyMocCompiler;
        }

        #endregion

        #region methods

        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Only function-type roots with dynamic dispatch get a separate dynamic API entry
            // point; every other root is left unchanged.
            if (dfirRoot.RuntimeType != DfirRootRuntimeType.FunctionType || !dfirRoot.IsDynamicDispatch)
            {
                return;
            }

            // we need a new specAndQName because we are basically cloning the original VI. We cannot use the original VI's specAndQName
            var newSpecAndQName = NationalInstruments.Dfir.DynamicApiHelper.CreateDynamicApiSpecAndQNameFromMethodSpecAndQName(dfirRoot.SpecAndQName);

            // make a clone of this dfir from which the dynamic API is built
            var dfirForDynamicApiVi = DfirRootOutliner.OutlineDfirRoot(dfirRoot, newSpecAndQName.QualifiedName, newSpecAndQName.BuildSpec);
            // Marking the clone lets later passes tell it apart from the dispatched method it was
            // copied from.
            dfirForDynamicApiVi.RuntimeType = DfirRootRuntimeType.DynamicApiType;

            // the declaring type will be the same
            DeclaringTypeHelper.SetDeclaringType(dfirForDynamicApiVi, DeclaringTypeHelper.GetDeclaringType(dfirRoot));
            // Both the declaring type and its spec and name are copied, so the clone resolves its
            // class the same way the source does.
            DeclaringTypeHelper.SetDeclaringTypeSpecAndQName(dfirForDynamicApiVi, DeclaringTypeHelper.GetDeclaringTypeSpecAndQName(dfirRoot));

            // Both sequences are empty, so the clone's front-end compile runs with no extra
            // transforms.
            var allTransforms = Enumerable.Empty<IDfirTransformBase>();
            var outlinedTransforms = Enumerable.Empty<IDfirTransformBase>();
            var dynamicApiUpdateMocTransformManager = new StandardMocTransformManager(newSpecAndQName, dfirForDynamicApiVi, allTransforms, outlinedTransforms, _scheduledActivityManager);
            // This token is new and is not kept, so the progress of the nested compile is not
            // reported here.
            var progressToken = new ProgressToken();
            // The returned task is not awaited, so Execute returns before the clone's compile
            // finishes and any exception from it does not reach this caller.
            _anyMocCompiler.FrontEndCompileAsync(newSpecAndQName, dynamicApiUpdateMocTransformManager, cancellationToken, progressToken);
        }

        #endregion
    }

    #endregion
}
