using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Abstract class to provide base MOC Plugin behavior for external library-like entities (Classes, libraries).
    /// </summary>
    public abstract class ExternalLibraryMocPlugin : MocPlugin
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected ExternalLibraryMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            ScheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <summary>Exported ScheduledActivityManager</summary>
        protected IScheduledActivityManager ScheduledActivityManager { get; }

        /// <summary>
        /// Generates a MocTransformManager for the specified context, producing the source DFIR.
        /// </summary>
        /// <param name="creationArguments">An DfirCreationArguments containing all the necessary data for generating the source Dfir.</param>
        /// <returns>A MocTransformManager.</returns>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "BuildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "SourceModel");

            // The null check above runs before this cast, so a missing model fails as an argument
            // error; a wrong type still throws an invalid cast.
            var libraryDefinition = (ExternalLibraryDefinition)creationArguments.SourceModel;

            var sourceDfir = DfirRoot.Create(libraryDefinition.ReferencingEnvoy.GetCompilableDefinitionName());
            sourceDfir.SetSourceModelIds(ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(sourceDfir.Name).CreateContentName(libraryDefinition.Identifier));

            var mocReflector = GetMocReflector(creationArguments);
            // Library attributes, runtime type, dependencies and graph are set after the prebuild
            // transform, so that transform sees none of them.
            creationArguments.PrebuildTransform(sourceDfir, mocReflector, this);
            SetLibraryDfirAttributes(libraryDefinition, sourceDfir);
            sourceDfir.RuntimeType = GetRuntimeType(sourceDfir.BuildSpec.CompilerSymbols);
            SetDfirDependencies(libraryDefinition.Dependencies, sourceDfir);
            SetNonDiagramGraph(libraryDefinition, sourceDfir);

            // The doReflection flag is passed but not read; both entry points build the same
            // transform list.
            return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, sourceDfir, true);
        }

        /// <summary>
        /// Sets the dependencies for dfir root
        /// </summary>
        protected virtual void SetDfirDependencies(DependencyCollection dependencies, DfirRoot dfirRoot) { }

        /// <summary>
        /// Returns the External Library moc reflector
        /// </summary>
        /// <param name="creationArguments"> Dfir creation arguments </param>
        /// <returns> External Library Moc Reflector </returns>
        protected virtual ExternalLibraryMocReflector GetMocReflector(DfirCreationArguments creationArguments)
        {
            return new ExternalLibraryMocReflector((ExternalLibraryDefinition)creationArguments.SourceModel,
                creationArguments.ReflectionCancellationToken, ScheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource,
                creationArguments.CompileSpecification);
        }

        /// <summary>
        /// Generates a MocTransformManager for the specified context, with a given source DFIR.
        /// </summary>
        /// <param name="compileSpecification"> The compilation specification. </param>
        /// <param name="sourceDfir">The previously generated source DFIR.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// A MocTransformManager
        /// </returns>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
            Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "BuildSpec");

            return GenerateMocTransformManagerCore(compileSpecification, sourceDfir, false);
        }

        private MocTransformManager GenerateMocTransformManagerCore(CompileSpecification compileSpecification, DfirRoot sourceDfir, bool doReflection)
        {
            var transforms = new List<IDfirTransformBase>();

            // Unlike the entry point plugin, no semantic analysis transform is added; only
            // subclass transforms come before error reflection.
            transforms.AddRange(GetAdditionalSemanticAnalysisTransforms());
            transforms.Add(new ComputeErrorsToReflectTransform());
            transforms.Add(new ReflectErrorsTransform(CompilePhase.SemanticAnalysis));

            return new StandardMocTransformManager(
                compileSpecification,
                sourceDfir,
                transforms,
                Enumerable.Empty<IDfirTransformBase>(),
                ScheduledActivityManager);
        }

        /// <summary>
        /// Returns the additional transforms that will run after the semantic analysis transform
        /// </summary>
        /// <returns> Additional semantic analysis transforms </returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalSemanticAnalysisTransforms()
        {
            return Enumerable.Empty<IDfirTransform>();
        }

        /// <summary>
        /// Sets the default compile specifications for all of the library's entry points as children of the dfir (available in the block
        /// diagram).
        /// </summary>
        /// <param name="libraryDefinition">The library definition.</param>
        /// <param name="graph">The graph.</param>
        protected virtual void SetLibraryDfirAttributes(ExternalLibraryDefinition libraryDefinition, DfirRoot graph)
        {
            var epCompileSpecs = new List<CompileSpecification>();

            using (var hierarchyLockingManager = new SourceModelHierarchyLockingManager())
            {
                // Only descendants whose overriding definition type equals the library's entry
                // point type are included; other descendants are skipped.
                var entryPointEnvoys = libraryDefinition.EnvoyManager.GetDescendantEnvoyInformation(hierarchyLockingManager)
                    .Where(envoyInformation => envoyInformation.OverridingModelDefinitionType == libraryDefinition.EntryPointModelDefinitionType);
                var componentNameFormat = ComponentNameProviderHelper.GetOwningComponentRuntimeName(libraryDefinition.ReferencingEnvoy);

                foreach (var envoyInformation in entryPointEnvoys)
                {
                    var entryPointCompileName = new CompilableDefinitionName(envoyInformation.MakeAbsoluteQualifiedName(), componentNameFormat);
                    // Each entry point gets a child build spec of the library's, keyed by its own
                    // compilable name.
                    var entryPointBuildSpec = graph.BuildSpec.CreateChildBuildSpec(entryPointCompileName);

                    epCompileSpecs.Add(new CompileSpecification(entryPointCompileName, entryPointBuildSpec));
                }
            }

            // The list is set even when empty, so a library with no entry points records an empty
            // set.
            graph.SetExternalLibraryEntryPoints(epCompileSpecs);
        }

        /// <summary>
        /// This override is for plugins where the ExternalLibrary has a none diagrams owned graph. E.g. Native
        /// Types, Com, etc
        /// </summary>
        protected virtual void SetNonDiagramGraph(ExternalLibraryDefinition library, DfirRoot dfirRoot) { }
    }
}
