using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Helper methods for accessing component build spec information.
    /// </summary>
    public static class ComponentBuildSpecHelpers
    {
        /// <summary>
        /// Returns true if the build spec is for a component build.
        /// </summary>
        /// <param name="buildSpec">The build spec to check.</param>
        /// <returns>True, if it's a component build.</returns>
        public static bool IsComponentBuild(this BuildSpec buildSpec)
        {
            // A null spec or a null symbol table counts as not a component build.
            return buildSpec?.CompilerSymbols?.ContainsSymbol(ComponentSymbolTableAggregationService.ComponentBuildSymbol.Name) ?? false;
        }

        /// <summary>
        /// Marks the provided spec and qname as a component build.
        /// </summary>
        /// <param name="componentSpecAndQName">The components spec and qName.</param>
        /// <returns>The component's new spec and qName.</returns>
        public static SpecAndQName MarkAsComponentBuild(this SpecAndQName componentSpecAndQName)
        {
            // The result is a new SpecAndQName, and the caller must use it for the mark to apply.
            return componentSpecAndQName.AddBuildSpecSymbols(ComponentSymbolTableAggregationService.ComponentBuildSymbol.ToEnumerable());
        }

        /// <summary>
        /// Adds dist output path symbols to the component spec and qName.
        /// </summary>
        /// <param name="specAndQName">The component's spec and qName.</param>
        /// <param name="temporaryBuildOutputFolderPath">The build time temp output directory path.</param>
        /// <param name="permanentBuildOutputFolderPath">The build time permanent output directory path.</param>
        /// <returns>The component's new spec and qName.</returns>
        public static SpecAndQName AddDiskPathSymbols(this SpecAndQName specAndQName,
            string temporaryBuildOutputFolderPath, string permanentBuildOutputFolderPath)
        {
            // We need to be able to build components from their source directory back to the right output directory.
            // To do this, we need the user to tell us what the output directory is in the Definition's build spec.
            const string temporaryBuildOutputFolderPathSymbolId = "NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent";
            const string permanentBuildOutputFolderPathSymbolId = "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent";
            // These ids are the lookup keys for the two paths, so renaming them changes which
            // symbols are found.
            Symbol temporaryBuildOutputFolderPathSymbol = new Symbol(temporaryBuildOutputFolderPathSymbolId, temporaryBuildOutputFolderPath);
            Symbol permanentBuildOutputFolderPathSymbol = new Symbol(permanentBuildOutputFolderPathSymbolId, permanentBuildOutputFolderPath);

            // The temporary and permanent paths are added together in one symbol table.
            var newSymbolsToAdd = new[]
                                  {
                                      temporaryBuildOutputFolderPathSymbol,
                                      permanentBuildOutputFolderPathSymbol
                                  };

            return specAndQName.AddBuildSpecSymbols(newSymbolsToAdd);
        }

        private static SpecAndQName AddBuildSpecSymbols(this SpecAndQName specAndQName, IEnumerable<Symbol> newSymbolsToAdd)
        {
            // A new BuildSpec wrapping the existing one is returned with the same qualified name,
            // and the given SpecAndQName is not changed.
            var symbolTableToAdd = new SymbolTable(newSymbolsToAdd);
            return new SpecAndQName(
                new BuildSpec(specAndQName.BuildSpec, symbolTableToAdd),
                specAndQName.QualifiedName);
        }
    }
}
