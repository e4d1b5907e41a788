/*
 * Supplies the compiler service for envoys bound to the GLL interface definition keyword.
 * CreateService obtains a GllInterfaceCompilerService from the host, and that service builds its
 * MOC plugin once its imports are satisfied. The plugin turns a GllInterfaceDefinition into source
 * DFIR. It does this in order: it creates the root, sets the runtime type, records the referenced
 * file's storage path as a GllInterfaceAttribute, sets source model ids, and runs the prebuild
 * transform with a GllInterfaceMocReflector. It then wraps the result in a
 * StandardMocTransformManager that has no extra transforms.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [ImmediateBind]
    [BindsToKeyword("NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc")]
    [PartMetadata("ExportIdentifier", "{59590B56-E8F0-41B8-ACE1-EE6AF777E769}")]
    public class GllInterfaceCompilerServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // The service comes from Host rather than a constructor call so that composition can
            // run OnImportsSatisfied on it, which is where the MOC plugin is created.
            return Host.CreateInstance<GllInterfaceCompilerService>();
        }

        private class GllInterfaceCompilerService : CompilerService, IPartImportsSatisfiedNotification
        {
            private MocPlugin _mocPlugin;

            public void OnImportsSatisfied()
            {
                // The plugin needs both Host and this service, so it is created here. Until this
                // runs, MocPlugin returns null.
                _mocPlugin = new GllInterfaceMocPlugin(Host, this);
            }

            protected override MocPlugin MocPlugin => _mocPlugin;
        }

        private class GllInterfaceMocPlugin : MocPlugin
        {
            private readonly IScheduledActivityManager _scheduledActivityManager;

            internal GllInterfaceMocPlugin(ICompositionHost host, CompilerService compilerService)
                : base(host, compilerService)
            {
                // This is fetched once and handed to both the reflector and the transform manager
                // that this plugin creates.
                _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            }

            public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
            {
                // These checks run before the cast below. If the source model is not a
                // GllInterfaceDefinition, that cast throws.
                Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "buildSpec");
                Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "sourceModel");
                GllInterfaceDefinition sourceModel = (GllInterfaceDefinition)creationArguments.SourceModel;

                // Generate Source DFIR
                DfirRoot sourceDfir = DfirRoot.Create(creationArguments.CompileSpecification);
                // GetRuntimeType ignores the symbols passed in, so this is always
                // BuiltGComponentType.
                sourceDfir.RuntimeType = GetRuntimeType(creationArguments.BuildSpec.CompilerSymbols);

                // This stores the storage path of the file referenced by the source model's envoy
                // on the graph. Later stages can read it back through
                // GetBuiltComponentFunctionAttribute.
                GllInterfaceAttribute builtAttribute = new GllInterfaceAttribute(ReferencedFileServiceHelpers.GetReferencedFileService(sourceModel.ReferencingEnvoy).StoragePath);
                sourceDfir.SetBuiltComponentFunctionAttribute(builtAttribute);

                sourceDfir.SetSourceModelIds(sourceDfir.Name.CreateExtendedQualifiedName());
                GllInterfaceMocReflector reflector = new GllInterfaceMocReflector(sourceModel, creationArguments.ReflectionCancellationToken, _scheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);
                // The prebuild transform runs before the transform manager is made, so the manager
                // is built over the DFIR as it stands after this step.
                creationArguments.PrebuildTransform(sourceDfir, reflector, this);

                return GenerateMocTransformManager(creationArguments.CompileSpecification, sourceDfir, creationArguments.CompileCancellationToken);
            }

            /// <summary>
            /// Both transform lists passed below are empty, so no late DFIR stages are added here.
            /// </summary>
            public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
            {
                Verifier.VerifyArgumentIsNotNull(sourceDfir, nameof(sourceDfir));
                Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "buildSpec");

                // Late Dfir stages
                return new StandardMocTransformManager(
                    compileSpecification,
                    sourceDfir,
                    Enumerable.Empty<IDfirTransform>(),
                    Enumerable.Empty<IDfirTransformBase>(),
                    _scheduledActivityManager);
            }

            public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
            {
                // The symbol table is not consulted, so every GLL interface compile gets this same
                // runtime type.
                return DfirRootRuntimeType.BuiltGComponentType;
            }
        }
    }
}
