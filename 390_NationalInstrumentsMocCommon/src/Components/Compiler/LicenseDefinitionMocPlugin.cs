/*
 * Compiler plugin for license definitions. GenerateMocTransformManagerAndSourceDfir builds a
 * DfirRoot from the source LicenseDefinition and stores the license name and version on it as
 * feature info. It then runs the prebuild transform with a LicenseDefinitionMocReflector and sets
 * the runtime type. Both public entry points end in GenerateMocTransformManagerCore, which returns
 * a manager whose preprocessing runs the license semantic check and then computes and reflects
 * errors. The scheduler and feature set are fetched from the composition host once, in the
 * constructor.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal class LicenseDefinitionMocPlugin : MocPlugin
    {
        private IScheduledActivityManager _scheduledActivityManager;
        private IApplicationFeatureSet _featureSet;

        public LicenseDefinitionMocPlugin(ICompositionHost host, CompilerService compilerService) : base(host, compilerService)
        {
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            _featureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            // Only BuildSpec is checked; the given DfirRoot is passed on unchanged.
            Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, nameof(compileSpecification.BuildSpec));
            return GenerateMocTransformManagerCore(compileSpecification, sourceDfir);
        }

        private MocTransformManager GenerateMocTransformManagerCore(CompileSpecification compileSpecification, DfirRoot sourceDfir, bool permissive = true)
        {
            var preProcessTransforms = new List<IDfirTransformBase>();

            // The semantic check goes first so that the warning it may set is already on the root
            // when the error computing and reflecting transforms run after it.
            preProcessTransforms.Add(new LicenseDefinitionSemanticAnalysisTransform(_featureSet));
            preProcessTransforms.Add(new ComputeErrorsToReflectTransform());
            preProcessTransforms.Add(new ReflectErrorsTransform(CompilePhase.PostReflect));

            // The second transform list is empty, so the three preprocessing transforms are all
            // this manager is given.
            return new StandardMocTransformManager(compileSpecification, sourceDfir, preProcessTransforms, Enumerable.Empty<IDfirTransformBase>(), _scheduledActivityManager);
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, nameof(creationArguments.BuildSpec));
            // The source model must also be a LicenseDefinition, because the result of the as cast
            // below is dereferenced without a check.
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, nameof(creationArguments.SourceModel));

            var dfirRoot = DfirRoot.Create(creationArguments.CompileSpecification);
            dfirRoot.SetSourceModelIds(dfirRoot.Name.CreateExtendedQualifiedName());

            var licenseDefinition = creationArguments.SourceModel as LicenseDefinition;
            // The license name fills both of the first two FeatureInfo arguments and the version
            // fills the third. This is the attribute the semantic transform later reads back.
            dfirRoot.SetLicensingFeatureInfo(new FeatureInfo(licenseDefinition.LicenseName, licenseDefinition.LicenseName, licenseDefinition.LicenseVersion));

            // Set up a sentinel that signals that diagrams compiled with this DfirRoot may need to be recompiled on project load
            dfirRoot.MarkWillRecompileOnProjectLoad();

            // The reflector wraps the same source model and carries the cancellation token,
            // scheduler, extra error texts and build spec source.
            var reflector = new LicenseDefinitionMocReflector(creationArguments.SourceModel as IReflectableModel, creationArguments.ReflectionCancellationToken, _scheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);

            //Pre-build transform reflects on symbol table elements but symbol table elements don't have a MocReflector yet, that's why "reflector" is being assigned to its MocReflector here.
            creationArguments.PrebuildTransform(dfirRoot, reflector, this);

            // GetRuntimeType ignores the symbol table, so this always yields
            // LicenseDefinitionType.
            dfirRoot.RuntimeType = GetRuntimeType(dfirRoot.BuildSpec.CompilerSymbols);

            return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, dfirRoot);
        }

        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return DfirRootRuntimeType.LicenseDefinitionType;
        }
    }
}
