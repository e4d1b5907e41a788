using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Licensing
{
    /// <summary>
    /// MOC plugin for License Definition.
    /// </summary>
    internal class LicenseDefinitionMocPlugin : MocPlugin
    {
        private IScheduledActivityManager _scheduledActivityManager;
        private IApplicationFeatureSet _featureSet;
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseDefinitionMocPlugin"/> class.
        /// </summary>
        /// <param name="host">Composition host.</param>
        /// <param name="compilerService">Compiler service.</param>
        public LicenseDefinitionMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            _featureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();
        }

        /// <summary>
        /// Generate moc transform manager.
        /// </summary>
        /// <param name="compileSpecification">Compile specification.</param>
        /// <param name="sourceDfir">Source Dfir.</param>
        /// <param name="cancellationToken">Compile cancellation token.</param>
        /// <returns>Instance of <see cref="MocTransformManager"/>.</returns>
        public override MocTransformManager GenerateMocTransformManager(
            CompileSpecification compileSpecification,
            DfirRoot sourceDfir,
            CompileCancellationToken cancellationToken)
        {
            // Only the build spec is checked here; the cancellation token is not passed on, so
            // this path builds transforms without it.
            Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "buildSpec");
            return GenerateMocTransformManagerCore(compileSpecification, sourceDfir, true);
        }

        private MocTransformManager GenerateMocTransformManagerCore(
            CompileSpecification compileSpecification,
            DfirRoot sourceDfir,
            bool v)
        {
            // Order matters: the license check must record its message before errors are computed,
            // and errors must be computed before they are reflected in the semantic-analysis
            // phase.
            var standardDfirTransforms = Enumerable.Empty<IDfirTransformBase>().ToList();
            standardDfirTransforms.Add(new LicenseDefinitionSemanticAnalysisTransform(_featureSet));
            standardDfirTransforms.Add(new ComputeErrorsToReflectTransform());
            standardDfirTransforms.Add(new ReflectErrorsTransform(CompilePhase.SemanticAnalysis));
            // No transforms run after the standard list, so the license check is the only real
            // analysis this spec gets.
            return new StandardMocTransformManager(compileSpecification, sourceDfir, standardDfirTransforms, Enumerable.Empty<IDfirTransformBase>(), _scheduledActivityManager);
        }

        /// <summary>
        /// Generate moc transform manager and source Dfir.
        /// </summary>
        /// <param name="creationArguments">Dfir creation arguments.</param>
        /// <returns>Instance of <see cref="MocTransformManager"/>.</returns>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(
            DfirCreationArguments creationArguments)
        {
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "buildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "sourceModel");

            // The root is named from the compile specification, and that same name is used as the
            // source-model id so the two stay matched.
            DfirRoot sourceDfir = DfirRoot.Create(creationArguments.CompileSpecification);
            sourceDfir.SetSourceModelIds(sourceDfir.Name.CreateExtendedQualifiedName());

            // A failed cast gives null, and the next use then throws, so this plugin expects its
            // envoy to hold a LicenseDefinition.
            var refDef = CompilerService.AssociatedEnvoy.ReferenceDefinition as LicenseDefinition;
            // When the compilation is done, we can either have a Dependency on the licensing library or not have it.
            // The reason we will not always have this Dependency is that the license component in LicenseDefinition
            // can be referring to a Spec rather than a Project. And in such cases, we run into a circular dependency issue.
            // Hence, in the scenario when we don't take a Dependency on the licensing library, we are just storing the license feature 
            // name and version information in this sourceDfir, and then using these attribute tokens to check
            // for license assertion when the project is loaded.
            sourceDfir.SetLicensingFeatureInfo(new FeatureInfo(refDef.LicenseName, refDef.LicenseName, refDef.LicenseVersion));

            // When we are introducing the property/attribute to DfirRoot, we need the VIs that consume this spec to
            // recompile. This is because Compile Cache Specs will create a new GUID everytime they are compiled.
            sourceDfir.MarkWillRecompileOnProjectLoad();
            // The source model is passed through an "as" cast, so a model that is not reflectable
            // reaches the reflector as null.
            var mocReflector = new LicenseDefinitionMocReflector(creationArguments.SourceModel as IReflectableModel, creationArguments.ReflectionCancellationToken, _scheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);

            // The prebuild transform runs before the runtime type is read, because it is what
            // fills the build spec whose compiler symbols are used next.
            creationArguments.PrebuildTransform(sourceDfir, mocReflector, this);
            sourceDfir.RuntimeType = GetRuntimeType(sourceDfir.BuildSpec.CompilerSymbols);

            // The same transform list is used whether the root arrives ready-made or is built
            // here.
            return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, sourceDfir, true);
        }

        /// <summary>
        /// Gets the AST type desired to be reflected for the given spec definition.
        /// </summary>
        /// <param name="symbolTable">Symbol table.</param>
        /// <returns>Instance of <see cref="DfirRootRuntimeType"/>.</returns>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // This is always the license-definition type, whatever symbols the spec holds.
            return DfirRootRuntimeType.LicenseDefinitionType;
        }
    }
}
