/*
 * Registers, through composition attributes, an envoy service factory for the exported-function
 * keyword that produces a compiler service. That service builds its MOC plugin in
 * OnImportsSatisfied. The plugin turns an ExportedFunction model into a source DfirRoot, runs the
 * prebuild transform with an ExportedFunctionMocReflector, and attaches the entry-point attribute.
 * It then returns a transform manager that has no DFIR transforms.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// This class is used to register the exported functions moc envoy compiler service.
    /// </summary>
    [Preserve(AllMembers = true)]
    [BindsToKeyword("NationalInstruments.ComponentEditor.SourceModel.ExportedFunction.Moc")]
    [PartMetadata("ExportIdentifier", "{7ADEBCB2-7C22-4535-BE15-E38C851E3AF3}")]
    [ImmediateBind]
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.Compiler.CompilerService))]
    public class ExportedFunctionCompilerServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // The service comes from the composition host rather than a constructor, and its
            // plugin is assigned only in OnImportsSatisfied.
            return Host.CreateInstance<ExportedFunctionCompilerService>();
        }

        private class ExportedFunctionCompilerService : NationalInstruments.Compiler.CompilerService, IPartImportsSatisfiedNotification
        {
            /// <summary>
            /// Stays null until OnImportsSatisfied runs, so MocPlugin returns null before that.
            /// </summary>
            private MocPlugin _mocPlugin;
            
            public void OnImportsSatisfied()
            {
                // Passing this gives the plugin's base the compiler service that owns it.
                _mocPlugin = new ExportedFunctionMocPlugin(Host, this);
            }

            protected override MocPlugin MocPlugin => _mocPlugin;
        }

        private class ExportedFunctionMocPlugin : MocPlugin
        {
            private readonly IScheduledActivityManager _scheduledActivityManager;

            public ExportedFunctionMocPlugin(ICompositionHost host, NationalInstruments.Compiler.CompilerService compilerService) 
                : base(host, compilerService)
            {
                // Fetched once per plugin and shared by every reflector and transform manager this
                // plugin creates.
                _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            }

            public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(
                DfirCreationArguments creationArguments)
            {
                // Only BuildSpec and SourceModel are checked; the cast below throws if the source
                // model is not an ExportedFunction.
                Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "buildSpec");
                Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "sourceModel");
                
                var model = (ExportedFunction)creationArguments.SourceModel;
                // The compiler service comes from the owning interface definition's envoy; the
                // cast throws if the owner is not a GllInterfaceDefinition, and a missing service
                // gives null, which fails at the DefaultCompileSpecification access below.
                var compilerService = ((GllInterfaceDefinition)model.Owner).ReferencingEnvoy.QueryService<NationalInstruments.Compiler.CompilerService>().FirstOrDefault();
                
                var sourceDfir = DfirRoot.Create(creationArguments.CompileSpecification);
                // GetRuntimeType ignores the symbols it is passed, so the runtime type is always
                // the built entry-point type.
                sourceDfir.RuntimeType = GetRuntimeType(creationArguments.BuildSpec.CompilerSymbols);
                // The source model ids come from the new root's own name, not from the model.
                sourceDfir.SetSourceModelIds(sourceDfir.Name.CreateExtendedQualifiedName());

                var reflector = new ExportedFunctionMocReflector(model, 
                    creationArguments.ReflectionCancellationToken, 
                    _scheduledActivityManager, 
                    AdditionalErrorTexts, 
                    creationArguments.BuildSpecSource, 
                    creationArguments.CompileSpecification);
                
                // This runs before the entry-point attribute is attached, so the prebuild
                // transform sees the DfirRoot without it.
                creationArguments.PrebuildTransform(sourceDfir, reflector, this);
                // Pairs the owning interface's default compile specification with the model's
                // compile signature for the entry point.
                var exportedFunctionIntermediateRepresentation = new ExportedFunctionIntermediateRepresentation(compilerService.DefaultCompileSpecification, model.CompileSignature);
                sourceDfir.SetBuiltComponentEntryPointFunctionAttribute(exportedFunctionIntermediateRepresentation);

                // Passes the compile cancellation token on; the reflection token went only to the
                // reflector.
                return GenerateMocTransformManager(
                    creationArguments.CompileSpecification,
                    sourceDfir,
                    creationArguments.CompileCancellationToken);
            }
            
            public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir,
                CompileCancellationToken cancellationToken)
            {
                Verifier.VerifyArgumentIsNotNull(sourceDfir, nameof(sourceDfir));
                Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "buildSpec");

                // Both transform lists are empty, so this plugin adds no DFIR transforms of its
                // own.
                return new StandardMocTransformManager(
                    compileSpecification, 
                    sourceDfir,
                    Enumerable.Empty<IDfirTransform>(),
                    Enumerable.Empty<IDfirTransformBase>(),
                    _scheduledActivityManager);
            }

            public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
            {
                // Returns the same type for any symbol table, including null.
                return DfirModelTypes.BuiltGComponentEntryPointType;
            }
        }
    }
}
