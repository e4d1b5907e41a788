/*
 * Compiler plug-in for runtime menu definitions. It builds a DFIR root named after the envoy that
 * references the menu and marks it as a non-compiling runtime type. It then attaches a transform
 * manager that only computes and reflects errors. Both public generate methods end in the same
 * private core method. The scheduled activity manager fetched at construction is passed to the
 * reflector and to the transform manager.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    public class RuntimeMenuMocPlugin : MocPlugin
    {
        /// <summary>
        /// Resolved once from the composition host and reused by every reflector and transform
        /// manager this plug-in creates.
        /// </summary>
        private readonly IScheduledActivityManager _scheduledActivityManager;

        internal RuntimeMenuMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "buildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "sourceModel");

            // The cast assumes the source model is a MenuDefinition, and any other model throws
            // InvalidCastException.
            var menuSource = (MenuDefinition)creationArguments.SourceModel;
            var dfirRoot = DfirRoot.Create(menuSource.ReferencingEnvoy.CreateExtendedQualifiedName());
            // The source model id combines the root's name with the menu's identifier.
            dfirRoot.SetSourceModelId(dfirRoot.Name.CreateContentName(menuSource.Identifier));
            var reflector = new RuntimeMenuMocReflector(menuSource, creationArguments.ReflectionCancellationToken, _scheduledActivityManager,
                AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.SpecAndQName);

            // The prebuild transform runs before RuntimeType is assigned.
            creationArguments.PrebuildTransform(dfirRoot, reflector, this);

            // GetRuntimeType ignores the symbol table, so this always yields NonCompilingType.
            dfirRoot.RuntimeType = GetRuntimeType(dfirRoot.BuildSpec.CompilerSymbols);

            //We use the implementation that doesn't require obtaining node feedback info
            return GenerateMocTransformManagerCore(creationArguments.SpecAndQName, dfirRoot);
        }

        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManager(SpecAndQName specAndQName, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            //We use the implementation that doesn't require obtaining node feedback info
            return GenerateMocTransformManagerCore(specAndQName, sourceDfir);
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // Ignores the symbol table and returns the same value for every build spec.
            return DfirRootRuntimeType.NonCompilingType;
        }

        #region Private implementation methods

        private MocTransformManager GenerateMocTransformManagerCore(SpecAndQName specAndQName, DfirRoot dfirRoot)
        {
            // The stages are listed in order: compute the errors, then reflect them in every
            // compile phase.
            IDfirTransformBase[] transformStages =
            {
                new ComputeErrorsToReflectTransform(),
                new ReflectErrorsTransform(CompilePhase.Always)
            };

            // No target transforms are supplied, so the manager holds only the two stages above.
            return new StandardMocTransformManager(specAndQName, dfirRoot, transformStages, Enumerable.Empty<IDfirTransformBase>(),
                _scheduledActivityManager);
        }

        #endregion
    }
}
