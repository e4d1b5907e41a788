using System.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using dfirBuilder = NationalInstruments.VI.DfirBuilder;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using NationalInstruments.Dfir.Transforms;
using MethodCall = NationalInstruments.SourceModel.MethodCall;
using NodeTerminal = NationalInstruments.SourceModel.NodeTerminal;

namespace NationalInstruments.VI.Compiler
{
    public abstract class VIMocPluginBase : MocPlugin
    {
        private readonly ICompositionHost _host;
        private readonly IScheduledActivityManager _scheduledActivityManager;
        private readonly IAnyMocCompiler _anyMocCompiler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">our host</param>
        /// <param name="compilerService">The compiler service to use.</param>
        /// <param name="anyMocCompiler">The AnyMoc compiler to build components into</param>
        protected VIMocPluginBase(ICompositionHost host, CompilerService compilerService, IAnyMocCompiler anyMocCompiler) : base(host, compilerService)
        {
            _host = host;
            _scheduledActivityManager = _host.GetSharedExportedValue<IScheduledActivityManager>();
            _anyMocCompiler = anyMocCompiler;
        }

        protected IScheduledActivityManager ScheduledActivityManager => _scheduledActivityManager;

        protected IAnyMocCompiler AnyMocCompiler => _anyMocCompiler;

        protected virtual VIMocReflector CreateMocReflector(DfirCreationArguments creationArguments, dfirBuilder.DfirVIModelMap builderMap)
        {
            return new VIMocReflector(
                (VirtualInstrument)creationArguments.SourceModel,
                creationArguments.ReflectionCancellationToken,
                _scheduledActivityManager,
                AdditionalErrorTexts,
                builderMap,
                creationArguments.BuildSpecSource,
                creationArguments.CompileSpecification);
        }

        /// <summary>
        /// The method used to get the transform managers for the VI. This method will generate the source DFIR. Users can override this method to
        /// change the default behavior and hook into transforms that modify the dfir based on the BuildSpec being used.
        /// </summary>
        /// <param name="creationArguments">Arguments for DFIR creation</param>
        /// <returns>The transform manager created from the VI.</returns>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            NationalInstruments.Verifier.VerifyArgumentIsNotNull(
                creationArguments.BuildSpec,
                nameof(DfirCreationArguments.BuildSpec));
            NationalInstruments.Verifier.VerifyArgumentIsNotNull(
                creationArguments.SourceModel,
                nameof(DfirCreationArguments.SourceModel));

            // Cast throws if the source model is not a VirtualInstrument.
            var vi = (VirtualInstrument)creationArguments.SourceModel;

            // Runs from inside the builder once the root exists, so the reflector can use the
            // builder's model map before the prebuild transform.
            var pluginPreStartup = new System.Action<dfirBuilder.VIDfirBuilder, DfirRoot>(
                (dfirBuilder, root) =>
                {
                    var mocReflector = this.CreateMocReflector(creationArguments, dfirBuilder.Map);
                    creationArguments.PrebuildTransform(root, mocReflector, this);
                });

            dfirBuilder.VIDfirBuilder builder = new dfirBuilder.VIDfirBuilder(
                creationArguments.CompileCancellationToken,
                pluginPreStartup,
                SemanticAnalysisTargetInfo);

            builder.VisitVirtualInstrument(vi);

            DfirRoot root = builder.GraphRoot;
            Verifier.VerifyValueIsNotNull(root, "dfirRoot");

            // Passing true turns on type, overload-conflict and error reflection back to the
            // source.
            return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, root, builder, true);
        }

        /// <summary>
        /// The method used to get the transform managers for the VI. Users can override this method to
        /// change the default behavior and hook into transforms that modify the dfir based on the BuildSpec being used.
        /// In the latter case, it is strongly recommended to call the base in the override or perform basically the same behavior
        /// to ensure intended VI behaviors.
        /// </summary>
        /// <param name="compileSpecification">The compile specification given to AnyMoc.Compiler.</param>
        /// <param name="sourceDfir">Graph root that dfir-based transforms will operate on.</param>
        /// <param name="cancellationToken">Will be triggered when a client wants to cancel compilation.</param>
        /// <returns>The transform manager created from the VI.</returns>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(sourceDfir, nameof(sourceDfir));
            Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, nameof(CompileSpecification.BuildSpec));

            var builder = new dfirBuilder.VIDfirBuilder(cancellationToken, SemanticAnalysisTargetInfo);

            return GenerateMocTransformManagerCore(compileSpecification, sourceDfir, builder, true);
        }

        /// <summary>
        /// Like GenerateMocTransformManager, but doesn't reflect any errors.
        /// Mostly used for testing purposes, not for general compilation
        /// </summary>
        public MocTransformManager GenerateMocTransformManagerCoreWithNoErrorReflection(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(sourceDfir, nameof(sourceDfir));
            Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, nameof(CompileSpecification.BuildSpec));

            // Builder serves only overload disambiguation here; no source visit happens because
            // the DFIR already exists.
            var builder = new dfirBuilder.VIDfirBuilder(cancellationToken, SemanticAnalysisTargetInfo);

            return GenerateMocTransformManagerCore(compileSpecification, sourceDfir, builder, false);
        }

        /// <summary>
        /// Assembles transforms in a fixed order: subclass pre-analysis extras, channel wire check,
        /// semantic analysis, dynamic API outlining, subclass post-analysis extras, then optional
        /// reflection; the after list holds debug points, data accessors, dynamic dispatch and
        /// target extras.
        /// </summary>
        private MocTransformManager GenerateMocTransformManagerCore(
            CompileSpecification compileSpecification,
            DfirRoot sourceDfir,
            dfirBuilder.VIDfirBuilder builderForOverloading,
            bool doReflection)
        {
            var beforeSemaTransforms = GetAdditionalBeforeSemanticAnalysisTransforms(compileSpecification.BuildSpec).ToList();
            var semantic = new SemanticAnalysisTransform(SemanticAnalysisTargetInfo, new VINodeOverloadDisambiguator(builderForOverloading, _host), builderForOverloading)
            {
                CheckTypeDefinitionSignatureDependencies = true
            };
            // The channel check receives the semantic transform and is added ahead of it in the
            // list.
            beforeSemaTransforms.Add(new ChannelWireDirectionAndErrorCheckTransform(semantic));
            beforeSemaTransforms.Add(semantic);
            beforeSemaTransforms.Add(new DynamicApiOutliningTransform(ScheduledActivityManager, AnyMocCompiler, TargetCompiler));
            beforeSemaTransforms.AddRange(GetAdditionalAfterSemanticAnalysisTransforms(compileSpecification.BuildSpec));
            if (doReflection)
            {
                beforeSemaTransforms.Add(new StandardTypeReflectionTransform());
                beforeSemaTransforms.Add(new OverloadingConflictsTransform());
                // Reflection is appended last so it sees the results of every earlier transform,
                // including subclass extras.
                ReflectErrorsTransform.AddErrorReflection(beforeSemaTransforms, CompilePhase.SemanticAnalysis);
            }

            var afterSemaTransforms = new List<IDfirTransformBase>();
            if (SemanticAnalysisTargetInfo.SupportsDebugging)
            {
                // Debug points are inserted only when the target supports debugging.
                afterSemaTransforms.Add(new DebugPointInsertionTransform());
            }

            afterSemaTransforms.Add(new CustomDataAccessorDfirTransform());

            afterSemaTransforms.Add(new MethodCallToDynamicDispatchTransform());
            afterSemaTransforms.AddRange(GetAdditionalToTargetDfirTransforms(compileSpecification.BuildSpec));
            return new StandardMocTransformManager(compileSpecification, sourceDfir, beforeSemaTransforms, afterSemaTransforms, _scheduledActivityManager);
        }

        public override bool HasAnyDirtyingTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
        {
            // Parse and dependency-update transactions never dirty the VI, even if semantic.
            if (IsParseTransaction(transactions) || IsDependencyUpdateTransaction(transactions))
            {
                return false;
            }

            // Dirty if any transaction is semantic and not a non-user resolve, or is a user front
            // panel change; && binds tighter than ||.
            return transactions.Where(transaction => transaction.Hints.Has(TransactionHints.Semantic) &&
                                                    !IsNonUserResolve(purpose, transaction) ||
                                                    IsUserFrontPanelChange(purpose, transaction)).Any();
        }

        /// <summary>
        /// With no purpose every change counts as user-made; otherwise edits to method calls, their
        /// terminals, or ownerless terminals are treated as resolves.
        /// </summary>
        private static bool IsNonUserResolve(TransactionPurpose purpose, TransactionItem transaction)
        {
            if (purpose == TransactionPurpose.None)
            {
                return false;
            }

            if (transaction.TargetElement is MethodCall)
            {
                return true;
            }

            var nodeTerminal = transaction.TargetElement as NodeTerminal;
            if (nodeTerminal == null)
            {
                return false;
            }

            return nodeTerminal.Owner is MethodCall || nodeTerminal.Owner == null;
        }

        /// <summary>
        /// Aggregation never counts; otherwise the front panel itself or an element whose ancestors
        /// include a front panel counts.
        /// </summary>
        private static bool IsUserFrontPanelChange(TransactionPurpose purpose, TransactionItem transaction)
        {
            if (purpose == TransactionPurpose.Aggregation)
            {
                return false;
            }

            if (transaction.TargetElement is FrontPanel)
            {
                return true;
            }

            return transaction.TargetElement != null &&
                   transaction.TargetElement.GetAncestors(StopAtAncestor.StopAtParent)
                       .OfType<FrontPanel>()
                       .Any();
        }

        /// <summary>
        /// Gets additional Dfir Transforms to be inserted before semantic analysis.
        /// </summary>
        /// <param name="buildSpec">The build spec that will be applied to the VI.</param>
        /// <returns>The IDfirTransforms</returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalBeforeSemanticAnalysisTransforms(BuildSpec buildSpec)
        {
            return Enumerable.Empty<IDfirTransform>();
        }

        /// <summary>
        /// Gets additional Dfir Transforms to be inserted after semantic analysis.
        /// </summary>
        /// <param name="buildSpec">The build spec that will be applied to the VI.</param>
        /// <returns>The IDfirTransforms</returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalAfterSemanticAnalysisTransforms(BuildSpec buildSpec)
        {
            return Enumerable.Empty<IDfirTransform>();
        }

        /// <summary>
        /// Gets additional Dfir Transforms to be appended to the transforms that run when going to the target.
        /// </summary>
        /// <param name="buildSpec">The build spec that will be applied to the VI.</param>
        /// <returns>The IDfirTransforms</returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalToTargetDfirTransforms(BuildSpec buildSpec)
        {
            return Enumerable.Empty<IDfirTransform>();
        }
    }
}
