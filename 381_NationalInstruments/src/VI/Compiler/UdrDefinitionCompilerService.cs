/*
 * Compiler service for UDR definitions. Its nested plug-in creates an unnamed DFIR root, marks it
 * as non-compiling and attaches a transform manager that computes and reflects errors, with no
 * target transforms. The plug-in is built only when composition reports that imports are
 * satisfied, so MocPlugin returns null before OnImportsSatisfied runs. Both public generate
 * methods validate their inputs and converge on one core method, which checks them again.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    internal sealed class UdrDefinitionCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <inheritdoc />
        protected override MocPlugin MocPlugin => _mocPlugin;

        /// <summary>
        /// Stays null until OnImportsSatisfied assigns it.
        /// </summary>
        private UdrDefinitionMocPlugin _mocPlugin;

        #region IPartImportsSatisfiedNotification

        /// <inheritdoc />
        public void OnImportsSatisfied()
        {
            // Passes this service so the plug-in is bound to it.
            _mocPlugin = new UdrDefinitionMocPlugin(Host, this);
        }

        #endregion

        private sealed class UdrDefinitionMocPlugin : MocPlugin
        {
            /// <summary>
            /// Resolved once from the host and handed to each reflector and transform manager.
            /// </summary>
            private readonly IScheduledActivityManager _scheduledActivityManager;

            public UdrDefinitionMocPlugin(ICompositionHost host, UdrDefinitionCompilerService compilerService) : base(host, compilerService)
            {
                _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            }

            #region Overrides of MocPlugin

            public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
            {
                // Same result for every symbol table.
                return DfirRootRuntimeType.NonCompilingType;
            }

            public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
            {
                // These guards run before any DFIR is created.
                Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, nameof(creationArguments.BuildSpec));
                Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, nameof(creationArguments.SourceModel));
                // Unlike the menu plug-in, this root is created without a name.
                var sourceDfir = DfirRoot.Create();
                // The runtime type is set before the prebuild transform, so that transform already
                // sees a NonCompilingType root.
                sourceDfir.RuntimeType = GetRuntimeType(creationArguments.BuildSpec.CompilerSymbols);

                var reflector = new UdrDefinitionMocReflector(creationArguments.SourceModel, creationArguments.ReflectionCancellationToken,
                    _scheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.SpecAndQName);

                //Prebuild transform the source DfirRoot
                creationArguments.PrebuildTransform(sourceDfir, reflector, this);

                // The cast requires a UdrDefinition, and any other model throws
                // InvalidCastException only after the prebuild transform has already run.
                var udrSource = (UdrDefinition)creationArguments.SourceModel;
                // The source model id is taken from the definition itself, after prebuild.
                sourceDfir.SetSourceModelId(udrSource);

                return GenerateMocTransformManagerCore(creationArguments.SpecAndQName, sourceDfir);
            }

            public override MocTransformManager GenerateMocTransformManager(SpecAndQName specAndQName, DfirRoot sourceDfir,
                CompileCancellationToken cancellationToken)
            {
                // This entry reuses an existing source DFIR instead of reflecting the model.
                Verifier.VerifyArgumentIsNotNull(sourceDfir, nameof(sourceDfir));
                Verifier.VerifyArgumentIsNotNull(specAndQName.BuildSpec, nameof(specAndQName.BuildSpec));

                return GenerateMocTransformManagerCore(specAndQName, sourceDfir);
            }

            private MocTransformManager GenerateMocTransformManagerCore(SpecAndQName specAndQName, DfirRoot sourceDfir)
            {
                // Repeats the callers' checks, so every path into the core is guarded.
                Verifier.VerifyArgumentIsNotNull(sourceDfir, nameof(sourceDfir));
                Verifier.VerifyArgumentIsNotNull(specAndQName.BuildSpec, nameof(specAndQName.BuildSpec));

                // Compute errors first, then reflect them in every compile phase.
                var transformStages = new IDfirTransformBase[]
                {
                    new ComputeErrorsToReflectTransform(),
                    new ReflectErrorsTransform(CompilePhase.Always)
                };
                // Left empty, so the manager runs only the two stages above.
                var targetDfirTransforms = Enumerable.Empty<IDfirTransform>();
                return new StandardMocTransformManager(specAndQName, sourceDfir, transformStages, targetDfirTransforms, _scheduledActivityManager);
            }

            #endregion
            }
    }
}
