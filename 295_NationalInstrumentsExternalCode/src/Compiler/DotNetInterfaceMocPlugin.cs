/*
 * Turns a DotNetInterfaceDefinition source model into a DFIR graph tagged with the .NET interface
 * runtime type, which DotNetInterfaceCompileHandler later compiles. Reflection runs through
 * DotNetInterfaceMocReflector, and semantic analysis gets one added transform,
 * DotNetInterfaceSemanticAnalysisTransform. The library attributes are extended with the
 * assembly's fully qualified name and whether it is configured to a GAC assembly. Of the source
 * model dependencies, only project assembly dependencies become DFIR dependencies, each named
 * after its selected target or, when that target is missing, after a name built within the graph's
 * target scope.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Compiler
{
	/// <summary>Transforms a DotNetInterface model into a corresponding Dfir</summary>
	internal class DotNetInterfaceMocPlugin : ExternalLibraryMocPlugin
	{
        internal DotNetInterfaceMocPlugin(ICompositionHost host, CompilerService compilerService) : base(host, compilerService)
        {
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return DotNetInterfaceMocIdentifiers.DotNetInterfaceRuntimeType;
        }

        /// <inheritdoc />
        protected override ExternalLibraryMocReflector GetMocReflector(DfirCreationArguments creationArguments)
        {
            // The cast throws InvalidCastException when the source model is not a
            // DotNetInterfaceDefinition, so this plugin must only be given .NET interface
            // definitions.
            return new DotNetInterfaceMocReflector((DotNetInterfaceDefinition) creationArguments.SourceModel, creationArguments.ReflectionCancellationToken, this.ScheduledActivityManager, this.AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);
        }

        /// <inheritdoc />
        protected override IEnumerable<IDfirTransformBase> GetAdditionalSemanticAnalysisTransforms()
        {
            return new DotNetInterfaceSemanticAnalysisTransform().ToEnumerable();
        }

        /// <inheritdoc />
        protected override void SetLibraryDfirAttributes(ExternalLibraryDefinition libraryDefinition, DfirRoot graph)
        {
            // The base attributes are set first, and the .NET interface information is added on
            // top of them.
            base.SetLibraryDfirAttributes(libraryDefinition, graph);

            var dotNetInterfaceDefinition = (DotNetInterfaceDefinition) libraryDefinition;

            // A null assembly name is stored as string.Empty, so the stored information never
            // holds a null name.
            var information = new DotNetInterfaceInformation(dotNetInterfaceDefinition.FullyQualifiedAssemblyName ?? string.Empty, dotNetInterfaceDefinition.IsConfiguredToAGacAssembly);
            DotNetInterfaceCompilerHelper.SetDotNetInterfaceInformation(graph, information);
        }

        /// <summary>
        /// Create dfir dependencies for a VI
        /// </summary>
        protected static IEnumerable<DfirDependency> CreateDfirDependencies(DependencyCollection sourceModelDependencies,
            DfirRoot graph)
        {
            // Because this is an iterator, nothing runs until the sequence is enumerated.
            // Dependencies of any kind other than ProjectAssemblyDependency are skipped without a
            // message.
            foreach (var item in sourceModelDependencies)
            {
                var projectDependency = item as ProjectAssemblyDependency;
                if (projectDependency != null)
                {
                    // With a selected target envoy, its compilable definition name is used;
                    // without one, a name is built from the graph's target scope and the
                    // dependency's target name, and its component is the runtime name of the
                    // component that owns the dependency element's scoping envoy.
                    var viName = projectDependency.SelectedTargetEnvoy != null ? projectDependency.SelectedTargetEnvoy.GetCompilableDefinitionName() : CreateCompilableDefinitionNameForMissingDependency(
                        graph, projectDependency.TargetName, GetComponentNameOfTheMissingDependency(item));
                    // Each dependency gets its own child of the graph's build spec, keyed by the
                    // name just chosen.
                    var childBuildSpec = graph.BuildSpec.CreateChildBuildSpec(viName);
                    var namingInformation = DfirDependencyName.CreateFromCompilableDefinitionName(viName, childBuildSpec);
                    yield return new ExternalAssemblyDfirDependency(projectDependency.FullyQualifiedAssemblyName, namingInformation);
                }
            }
        }

        private static string GetComponentNameOfTheMissingDependency(IQualifiedDependency dependency)
        {
            return ComponentNameProviderHelper.GetOwningComponentRuntimeName(dependency.Element.ServiceScopingEnvoy);
        }

        /// <inheritdoc />
        protected override void SetDfirDependencies(DependencyCollection dependencies, DfirRoot dfirRoot)
        {
            var sourceModelDependencies = CreateDfirDependencies(dependencies, dfirRoot);
            // The dependency sequence is lazy, so the conversion above runs only when
            // AddDependencies enumerates it.
            dfirRoot.AddDependencies(dfirRoot, sourceModelDependencies);
        }

        private static CompilableDefinitionName CreateCompilableDefinitionNameForMissingDependency(DfirRoot graph, Core.QualifiedName dependencyName, string missingDependencyComponentName)
        {
            var scopeName = graph.GetTargetScopeName();
            // The dependency's target name is joined under the graph's target scope name, so a
            // missing dependency still gets a name within this graph's target.
            return new CompilableDefinitionName(Core.QualifiedName.Join(scopeName, dependencyName),missingDependencyComponentName);
        }
    }
}
