/*
 * Turns a control definition into DFIR and wraps it in a transform manager that runs only
 * preprocessing error steps. GenerateMocTransformManagerAndSourceDfir creates and names the
 * DfirRoot, builds a reflector and runs the caller's prebuild step, then sets the runtime type.
 * Both public generate methods end in one private helper, so fresh and existing DFIR get the same
 * transforms.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Linq;
using MocCommon = NationalInstruments.MocCommon;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Plugin that can produce compiled machine code for a <see cref="NationalInstruments.MocCommon.SourceModel.GTypeControlDefinition"/>.
    /// </summary>
    public class GTypeControlDefinitionMocPlugin : MocPlugin
    {
        private readonly IScheduledActivityManager _scheduledActivityManager;
        
        internal GTypeControlDefinitionMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            // Fetched once and passed to every reflector and transform manager this plugin
            // creates.
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            // Both checks come before the cast below, so a missing build spec or source model is
            // reported before anything is built.
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "BuildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "SourceModel");
            
            // A direct cast, so any other source model type throws InvalidCastException here.
            var controlDefinition = (MocCommon.SourceModel.GTypeControlDefinition)creationArguments.SourceModel;    
            // The root's name and its source ids both come from the envoy that references the
            // definition.
            var dfirRoot = DfirRoot.Create(controlDefinition.ReferencingEnvoy.GetCompilableDefinitionName());
            dfirRoot.SetSourceModelIds(controlDefinition.ReferencingEnvoy.CreateExtendedQualifiedName());
            
            // The source model is passed through an as-cast, so a model that is not an
            // IReflectableModel gives the reflector null instead of failing here.
            var reflector = new GTypeControlDefinitionMocReflector(
                    creationArguments.SourceModel as IReflectableModel,
                    creationArguments.ReflectionCancellationToken, 
                    _scheduledActivityManager, 
                    AdditionalErrorTexts, 
                    creationArguments.BuildSpecSource, 
                    creationArguments.CompileSpecification);

            // Runs the caller-supplied prebuild step with the new root, this reflector and this
            // plugin before the runtime type is assigned.
            creationArguments.PrebuildTransform(dfirRoot, reflector, this);

            // GetRuntimeType here ignores the symbol table and returns NonCompilingType.
            dfirRoot.RuntimeType = GetRuntimeType(dfirRoot.BuildSpec.CompilerSymbols);

            return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, dfirRoot);
        }

        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            // Existing DFIR goes straight to the shared helper, with no reflection or runtime-type
            // step.
            return GenerateMocTransformManagerCore(compileSpecification, sourceDfir);
        }

        /// <inheritdoc/>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return DfirRootRuntimeType.NonCompilingType;
        }
        
        private MocTransformManager GenerateMocTransformManagerCore(CompileSpecification compileSpecification, DfirRoot dfirRoot)
        {
            // Only these two transforms are supplied, in this order, and the other transform list
            // is passed empty.
            var preprocessorTransformations = new IDfirTransformBase[]
            {
                new ComputeErrorsToReflectTransform(),
                new ReflectErrorsTransform(CompilePhase.Preprocessing)
            };
            
            return new StandardMocTransformManager(
                compileSpecification, 
                dfirRoot, 
                preprocessorTransformations, 
                Enumerable.Empty<IDfirTransformBase>(),
                _scheduledActivityManager);
        }
    }
}
