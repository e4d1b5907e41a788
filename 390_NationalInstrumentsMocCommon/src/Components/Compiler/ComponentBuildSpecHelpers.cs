using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Extension helpers for component builds. Every "add" method returns a new specification and
    /// leaves its input as it was.
    /// </summary>
    public static class ComponentBuildSpecHelpers
    {
        /// <summary>
        /// Compile symbol that will be passed down to SCC for doing the work of generating the correct C# code
        /// that represents a hierarchy of components with the appropriate inputs and outputs
        /// </summary>
        /// <remarks>
        /// This compile symbol will go away in Panda release. 
        /// </remarks>
        [Obsolete("This compile symbol will go away in Panda release. ", false)]
        public const string BuildHierarchySignatureCompilerSymbolName = "NI.Compiler.ComponentCompileHandler.BuildHierarchySignature";

        /// <summary>
        /// Determines if the BuildSpec is for a top-level DM Component
        /// </summary>
        /// <returns>True if the BuildSpec is for a top-level DM Component</returns>
        public static bool IsComponentBuild(this BuildSpec buildSpec)
        {
            // Null-safe: a null spec or null symbol table counts as not a component build, because
            // null == true is false.
            return buildSpec?.CompilerSymbols?.ContainsSymbol(ComponentSymbolTableAggregationService.ComponentBuildSymbol.Name) == true;
        }

        /// <summary>
        /// This method extracts out the CompilerSymbol table and removes the ComponentSubtypeSymbol from it
        /// The ComponentSubtypeSymbol is not needed for the global component definition, and collides with
        /// normal component compiler symbols causing a strange compiler error if it is included
        /// </summary>
        public static SymbolTable ExtractSymbolTableAndRemoveSubtypeCompileSymbol(BuildSpec buildSpec)
        {
            // Copies the symbols into a new table so that removing the subtype symbol does not
            // change the BuildSpec passed in.
            SymbolTable componentSpecificSymbols = new SymbolTable(buildSpec.CompilerSymbols);
            componentSpecificSymbols.Remove(ComponentCompilerService.ComponentSubtypeCompileSymbolName);
            return componentSpecificSymbols;
        }

        /// <summary>
        /// Add the Build symbol to the compile specifications list of symbols
        /// </summary>
        public static CompileSpecification MarkAsComponentBuild(this CompileSpecification componentCompileSpecification)
        {
            return AddBuildSpecSymbols(componentCompileSpecification, ComponentSymbolTableAggregationService.ComponentBuildSymbol.ToEnumerable());
        }

        /// <summary>
        /// Adds two path symbols that carry the temporary and permanent output folders for the
        /// top-level component; the paths are stored as given, without any checks.
        /// </summary>
        internal static CompileSpecification AddDiskPathSymbols(
          this CompileSpecification compileSpecification,
          string temporaryBuildOutputFolderPath,
          string permanentBuildOutputFolderPath)
        {
            var temporaryBuildOutputFolderPathSymbolName = "NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent";
            var permanentBuildOutputFolderPathSymbolName = "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent";

            var temporaryBuildOutputFolderPathSymbol = new Symbol(temporaryBuildOutputFolderPathSymbolName, temporaryBuildOutputFolderPath, SymbolType.CompilerInternalSymbol);
            var permanentBuildOutputFolderPathSymbol = new Symbol(permanentBuildOutputFolderPathSymbolName, permanentBuildOutputFolderPath, SymbolType.CompilerInternalSymbol);
            Symbol[] symbolsToAdd = new[] { temporaryBuildOutputFolderPathSymbol, permanentBuildOutputFolderPathSymbol };

            return AddBuildSpecSymbols(compileSpecification, symbolsToAdd);
        }

        internal static string GetBuildHierarchySignatureFromCompilerSymbols(CompileSpecification compileSpecification)
        {
            // Unlike IsComponentBuild, this does not guard against a null BuildSpec or symbol
            // table.
            var compilerSymbolTable = compileSpecification.BuildSpec.CompilerSymbols;

            if (compilerSymbolTable.ContainsSymbol(BuildHierarchySignatureCompilerSymbolName))
            {
                return compilerSymbolTable[BuildHierarchySignatureCompilerSymbolName].Value;
            }

            // An absent signature is reported as an empty string rather than null, so callers can
            // use the result without a null check.
            return string.Empty;
        }

        /// <summary>
        /// Builds a one-symbol table holding the signature and layers it onto the existing spec
        /// through the BuildSpec(BuildSpec, SymbolTable) constructor; the caller's BuildSpec is
        /// left as it was.
        /// </summary>
        internal static BuildSpec AddBuildHierarchySignatureSymbol(this BuildSpec buildSpec, string componentBuildSignature)
        {
            SymbolTable compilerSymbolTable = new SymbolTable(
                new Symbol(BuildHierarchySignatureCompilerSymbolName, componentBuildSignature, SymbolType.CompilerInternalSymbol).ToEnumerable());
            return new BuildSpec(buildSpec, compilerSymbolTable);
        }

        internal static CompileSpecification AddBuildHierarchySignatureSymbol(this CompileSpecification compileSpecification, string componentBuildSignature)
        {
            BuildSpec newBuildSpec = compileSpecification.BuildSpec.AddBuildHierarchySignatureSymbol(componentBuildSignature);
            return new CompileSpecification(compileSpecification.Name, newBuildSpec);
        }

        private static CompileSpecification AddBuildSpecSymbols(
            this CompileSpecification compileSpecification,
            IEnumerable<Symbol> newSymbolsToAdd)
        {
            // New symbols are passed as their own table and combined with the existing spec by the
            // BuildSpec constructor, so the caller's CompileSpecification and BuildSpec are not
            // changed; a fresh CompileSpecification with the same Name is returned.
            SymbolTable componentSpecificSymbols = new SymbolTable(newSymbolsToAdd);
            BuildSpec newBuildSpec = new BuildSpec(compileSpecification.BuildSpec, componentSpecificSymbols);

            return new CompileSpecification(compileSpecification.Name, newBuildSpec);
        }

        /// <summary>
        /// Creates a CompileSpecification for the specified component definition <paramref name="componentEnvoy"/>
        /// </summary>
        /// <param name="isForBuild">If true, then the resulting CompileSpecification will contain a marker that this is for building a top-level DM Component</param>
        /// <param name="componentEnvoy">the component definition for which to create a build spec </param>
        public static CompileSpecification CreateCompileSpecificationForComponent(this Envoy componentEnvoy, bool isForBuild)
        {
            BuildSpec buildSpecForComponent = CreateBuildSpecForComponent(componentEnvoy, isForBuild);
            return new CompileSpecification(componentEnvoy.GetCompilableDefinitionName(), buildSpecForComponent);
        }

        /// <summary>
        /// The checks run in a set order: the envoy must be a component definition, then a target
        /// compiler service must be found, then its compiler, then the symbol aggregation service.
        /// The first one that fails throws an ArgumentException.
        /// </summary>
        internal static BuildSpec CreateBuildSpecForComponent(Envoy componentEnvoy, bool isForBuild)
        {
            if (!ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(componentEnvoy))
            {
                throw new ArgumentException("referencingEnvoy must be a ComponentDefinition envoy", nameof(componentEnvoy));
            }

            // The compiler service is looked up through inherited services, while the aggregation
            // service below comes from the envoy's own services.
            var targetCompilerServices = componentEnvoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();
            if (targetCompilerServices == null)
            {
                throw new ArgumentException("Can't get build spec without ITargetCompilerServices");
            }

            var targetCompiler = targetCompilerServices.Compiler;
            if (targetCompiler == null)
            {
                throw new ArgumentException("Can't get build spec without TargetCompiler");
            }

            var componentSymbolTableAggregationService = componentEnvoy.QueryService<ComponentSymbolTableAggregationService>().FirstOrDefault();
            if (componentSymbolTableAggregationService == null)
            {
                throw new ArgumentException("Can't get build spec without ComponentSymbolTableAggregationService");
            }

            // isForBuild is passed through to the aggregation service, which decides whether the
            // component build marker is part of the resulting table.
            IReadOnlySymbolTable compilerSymbols = componentSymbolTableAggregationService.ComputeComponentSymbolTable(isForBuild);

            // The envoy's Name is passed as the spec's name, while
            // CreateCompileSpecificationForComponent names the CompileSpecification with
            // GetCompilableDefinitionName.
            return new BuildSpec(targetCompiler.TargetCompilerIdentity, compilerSymbols, componentEnvoy.Name);
        }
    }
}
