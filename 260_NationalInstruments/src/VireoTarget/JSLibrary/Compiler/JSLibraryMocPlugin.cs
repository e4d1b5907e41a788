/*
 * A MOC plugin that turns a JavaScript library definition into a DFIR root. Its runtime type is
 * JSLibraryType, which JSLibraryCompileHandler accepts, only when the auto-inject dependencies
 * toggle is on. It adds the HTML validation transform and records a runnable-existence dependency
 * for each linked dependency. It stores the dependencies text box as the root's non-diagram graph,
 * which the compile handler and the transform both cast and read. It also supplies
 * JSLibraryMocReflector, which turns the transform's line and column attributes into positioned
 * messages.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ExternalCode.Compiler;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Compiler
{
    /// <summary>
    /// Part of the MOC that handles building a DFIR from our DFIR creator
    /// </summary>
    internal class JSLibraryMocPlugin : ExternalLibraryMocPlugin
    {
        /// <summary>
        /// One shared instance, compared against in JSLibraryCompileHandler.CanHandleThis.
        /// </summary>
        public static readonly DfirRootRuntimeType JSLibraryType = new DfirRootRuntimeType("JSLibrary");
        
        internal JSLibraryMocPlugin(NationalInstruments.Composition.ICompositionHost host, CompilerService compilerService) : base(host, compilerService)
        {
        }
        
        /// <inheritdoc />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // With the toggle off, the root gets NonCompilingType and no JSLibrary compile handler
            // matches it.
            if (HtmlVIFeatureToggles.IsAutoInjectDependenciesEnabled)
            {
                return JSLibraryType;
            }

            return DfirRootRuntimeType.NonCompilingType;
        }

        /// <inheritdoc />
        protected override IEnumerable<IDfirTransformBase> GetAdditionalSemanticAnalysisTransforms()
        {
            // Only the HTML validation transform is added.
            return new JSLibrarySemanticAnalysisTransform().ToEnumerable<IDfirTransformBase>();
        }

        /// <inheritdoc />
        protected override void SetDfirDependencies(DependencyCollection dependencies, DfirRoot dfirRoot)
        {
            foreach (var dependency in dependencies)
            {
                // This is the first qualified target, or null when there is none.
                var targetEnvoy = dependency.QualifiedTargets.FirstOrDefault();

                // With no target envoy, the name is built from the dependency's TargetName with
                // NoComponent.
                CompilableDefinitionName compilableDefinitionName = targetEnvoy != null ?
                    targetEnvoy.GetCompilableDefinitionName() :
                    new CompilableDefinitionName(dependency.TargetName, CompilableDefinitionName.NoComponent);

                var childBuildSpec = (BuildSpec)null;
                // The child build spec stays null if the root has no build spec or that spec has
                // no target compiler.
                if (dfirRoot.BuildSpec != null && dfirRoot.BuildSpec.TargetCompiler != null)
                {
                    childBuildSpec = dfirRoot.BuildSpec.TargetCompiler.CreateChildBuildSpec(dfirRoot.BuildSpec, compilableDefinitionName);
                }
                
                // this dfir will need to have a child on it
                dfirRoot.AddDependency(dfirRoot, new RunnableExistenceDependency(DfirDependencyName.CreateFromCompilableDefinitionName(compilableDefinitionName, childBuildSpec)));
            }
        }

        /// <inheritdoc />
        protected override void SetNonDiagramGraph(ExternalLibraryDefinition library, DfirRoot dfirRoot)
        {
            // The cast assumes that every library reaching this plugin is a JSLibraryDefinition.
            var jsLibraryDefinition = (JSLibraryDefinition) library;
            // A null parent makes this node the root of the non-diagram graph.
            var nonDiagramNode = new JSLibraryDependenciesTextBoxNode(dfirRoot, jsLibraryDefinition.ScriptAndLinkDependencies, jsLibraryDefinition.JSLibraryDependencies, null);
            // This ties the node to the dependencies text box, so errors the transform sets on
            // this node refer to that text box.
            DfirSourceModelUtilities.SetSourceModelIds(nonDiagramNode, jsLibraryDefinition.DependenciesTextBox);

            dfirRoot.NonDiagramGraph = nonDiagramNode;
        }
        
        /// <inheritdoc />
        protected override ExternalLibraryMocReflector GetMocReflector(
                DfirCreationArguments creationArguments)
        {
            // The cast assumes that the creation arguments' source model is a JSLibraryDefinition.
            return new JSLibraryMocReflector((JSLibraryDefinition) creationArguments.SourceModel, creationArguments.ReflectionCancellationToken, ScheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);
        }
    }
}
