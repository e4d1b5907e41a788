/*
 * Supplies the compiler service for UdrDefinition models and builds the DFIR that ties a
 * definition to its classes. The factory creates UdrDefinitionCompilerService, whose nested plugin
 * is built once composition imports are satisfied. To generate source DFIR, the plugin creates a
 * root tagged with the UdrDefinition runtime type and runs the prebuild transform through a
 * UdrDefinitionMocReflector. It then walks the definition's associated class envoys twice: once to
 * add an identity dependency on each class's data type, and once to record a compile specification
 * for each class on the root. Both entry points share a manager that runs only error-reflection
 * transforms.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Provides the implementation of the UdrDefinition compiler service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToModelDefinitionType("UdrDefinition", "http://www.ni.com/LabVIEW.VI")]
    [BindOnTargeted]
    internal sealed class UdrDefinitionCompilerServiceFactory : CompilerServiceFactory
    {
        /// <inheritdoc />
        protected override CompilerService CreateCompilerService()
        {
            return Host.CreateInstance<UdrDefinitionCompilerService>();
        }
    }

    /// <summary>
    /// The UdrDefinition compiler service.
    /// </summary>
    internal sealed class UdrDefinitionCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Null until OnImportsSatisfied runs; the MocPlugin property returns it as is.
        /// </summary>
        private UdrDefinitionMocPlugin _mocPlugin;

        /// <inheritdoc />
        protected override MocPlugin MocPlugin => _mocPlugin;

        /// <summary>
        /// Called when all composition imports are satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            _mocPlugin = new UdrDefinitionMocPlugin(Host, this);
        }

        private sealed class UdrDefinitionMocPlugin : MocPlugin
        {
            private readonly IScheduledActivityManager _scheduledActivityManager;

            public UdrDefinitionMocPlugin(ICompositionHost host, UdrDefinitionCompilerService compilerService)
                : base(host, compilerService)
            {
                // Fetched once and passed to every reflector and every transform manager this
                // plugin creates.
                _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            }

            /// <inheritdoc />
            public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
            {
                // Ignores the symbol table; every definition root gets the
                // UdrDefinitionRuntimeType singleton.
                return UdrRuntimeTypes.UdrDefinitionRuntimeType;
            }

            /// <inheritdoc />
            public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
            {
                Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "BuildSpec");
                Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "SourceModel");

                DfirRoot sourceDfir = DfirRoot.Create();
                sourceDfir.RuntimeType = GetRuntimeType(creationArguments.BuildSpec.CompilerSymbols);

                var reflector = new UdrDefinitionMocReflector(
                    creationArguments.SourceModel,
                    creationArguments.ReflectionCancellationToken,
                    _scheduledActivityManager,
                    AdditionalErrorTexts,
                    creationArguments.BuildSpecSource,
                    creationArguments.CompileSpecification);
                creationArguments.PrebuildTransform(sourceDfir, reflector, this);
                // Throws InvalidCastException when the source model is not a UdrDefinition.
                var udrDefinition = (UdrDefinition)creationArguments.SourceModel;
                DfirSourceModelUtilities.SetSourceModelIds(sourceDfir, udrDefinition);

                // Both steps build their lists from AssociatedClassEnvoys in the same order, each
                // using the root's BuildSpec.
                CreateDependencies(sourceDfir, udrDefinition);
                SetDfirAttributes(sourceDfir, udrDefinition);

                return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, sourceDfir);
            }

            /// <inheritdoc />
            public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
            {
                // Used when the source DFIR already exists, so only the root and the build spec
                // are checked.
                Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
                Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "BuildSpec");

                return GenerateMocTransformManagerCore(compileSpecification, sourceDfir);
            }

            private MocTransformManager GenerateMocTransformManagerCore(CompileSpecification compileSpecification, DfirRoot sourceDfir)
            {
                Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
                Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "BuildSpec");

                // Only error computation and sourcing-phase error reflection run; the target
                // transform list is empty.
                IDfirTransformBase[] dfirTransforms =
                    new IDfirTransformBase[]
                    {
                        new ComputeErrorsToReflectTransform(),
                        new ReflectErrorsTransform(CompilePhase.Sourcing)
                    };

                IEnumerable<IDfirTransform> targetTransforms = Enumerable.Empty<IDfirTransform>();

                return new StandardMocTransformManager(compileSpecification, sourceDfir, dfirTransforms, targetTransforms, _scheduledActivityManager);
            }

            private void CreateDependencies(DfirRoot dfirRoot, UdrDefinition udrDefinition)
            {
                // A list rather than a set, so a class envoy listed twice yields two dependencies.
                var dependencies = new List<DfirDependency>();
                foreach (Envoy udrClassEnvoy in udrDefinition.AssociatedClassEnvoys)
                {
                    CompilableDefinitionName compilableDefinitionName = udrClassEnvoy.GetCompilableDefinitionName();
                    // Throws InvalidCastException if an envoy's ReferenceDefinition is not a
                    // UdrClass; otherwise it builds an identity dependency on that class's data
                    // type under the envoy's compilable name and the root's build spec.
                    DfirDependency udrClassDependency = DfirDependencyForTypeHelper.CreateDfirIdentityDependencyForType(((UdrClass)udrClassEnvoy.ReferenceDefinition).GetDataTypeFromCacheOrCreate(), compilableDefinitionName, dfirRoot.BuildSpec);
                    dependencies.Add(udrClassDependency);
                }
                dfirRoot.AddDependencies(dfirRoot, dependencies);
            }

            private static void SetDfirAttributes(DfirRoot dfirRoot, UdrDefinition udrDefinition)
            {
                var compileSpecs = new List<CompileSpecification>();
                foreach (Envoy udrClassEnvoy in udrDefinition.AssociatedClassEnvoys)
                {
                    var compDefName = udrClassEnvoy.GetCompilableDefinitionName();
                    // Each class gets its own child build spec, derived from the definition's
                    // build spec and keyed by the class's compilable name.
                    var buildSpec = dfirRoot.BuildSpec.CreateChildBuildSpec(compDefName);
                    compileSpecs.Add(new CompileSpecification(compDefName, buildSpec));
                }
                // Stored under the member-classes attribute; SetUdrClasses copies the list, so
                // later changes to compileSpecs are not seen on the root.
                dfirRoot.SetUdrClasses(compileSpecs);
            }
        }
    }
}
