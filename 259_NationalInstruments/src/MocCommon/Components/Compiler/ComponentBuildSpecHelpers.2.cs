using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A class providing helper methods for dealing with Component-related BuildSpecs
    /// </summary>
    public static class ComponentBuildSpecHelpers
    {
        #region Build Spec related

        /// <summary>
        /// Is this a component build?
        /// </summary>
        /// <param name="buildSpec">The <see cref="BuildSpec"/> of the component we are building</param>
        /// <returns>True if the build spec says it's a component build, which also means we should use the component template.</returns>
        public static bool IsComponentBuild(this BuildSpec buildSpec)
        {
            // A null spec or a null symbol table counts as not a component build.
            return buildSpec?.CompilerSymbols?.ContainsSymbol(ComponentSymbolTableAggregationService.ComponentBuildSymbol.Name) == true;
        }

        /// <summary>
        /// Marks a <see cref="SpecAndQName"/> as a component build.
        /// </summary>
        /// <param name="componentSpecAndQName">The component spec and qualified name we are building.</param>
        /// <returns>The result spec and qualified name.</returns>
        public static SpecAndQName MarkAsComponentBuild(this SpecAndQName componentSpecAndQName)
        {
            return componentSpecAndQName.AddBuildSpecSymbols(ComponentSymbolTableAggregationService.ComponentBuildSymbol.ToEnumerable());
        }

        /// <summary>
        /// Adds disk path symbols to a <see cref="SpecAndQName"/>
        /// </summary>
        /// <param name="specAndQName">The component spec and qualified name we are building.</param>
        /// <param name="temporaryBuildOutputFolderPath">The temporary build output folder path.</param>
        /// <param name="permanentBuildOutputFolderPath">The permanent build output folder path (from config)</param>
        /// <returns>The result spec and qualified name.</returns>
        public static SpecAndQName AddDiskPathSymbols(this SpecAndQName specAndQName, string temporaryBuildOutputFolderPath, string permanentBuildOutputFolderPath)
        {
            const string temporaryFolderSymbolName = "NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent";
            const string permanentFolderSymbolName = "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent";

            var temporaryFolderSymbol = new Symbol(temporaryFolderSymbolName, temporaryBuildOutputFolderPath, Symbol.StringType);
            var permanentFolderSymbol = new Symbol(permanentFolderSymbolName, permanentBuildOutputFolderPath, Symbol.StringType);
            // For example, "C:\tmp\out" and "D:\bin" become two string symbols with the fixed
            // names above.
            Symbol[] symbolsToAdd = {temporaryFolderSymbol, permanentFolderSymbol};

            return specAndQName.AddBuildSpecSymbols(symbolsToAdd);
        }
        private static SpecAndQName AddBuildSpecSymbols(this SpecAndQName specAndQName, IEnumerable<Symbol> newSymbolsToAdd)
        {
            // The new symbols go into a separate user table wrapped around the existing spec,
            // which is not modified; a new SpecAndQName is returned.
            var userSymbolTable = new SymbolTable(newSymbolsToAdd);
            var componentBuildSpec = new BuildSpec(specAndQName.BuildSpec, userSymbolTable);

            return new SpecAndQName(componentBuildSpec, specAndQName.QualifiedName);
        }
        #endregion
    }
}
