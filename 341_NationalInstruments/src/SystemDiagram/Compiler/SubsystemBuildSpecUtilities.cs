/*
 * Creates and recognises build specs that target one subsystem of a project's system diagram. A
 * subsystem spec is marked by one symbol whose value is the subsystem's qualified name in
 * serialized form. Creation writes that symbol, detection only checks that it exists, and lookup
 * parses it back and resolves it against a tree. The shared key is the only link between these
 * steps, so it must stay the same for created specs to be recognised.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MultiTargetTarget.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Compiler
{
    /// <summary>
    /// Helpers for creating and detecting subsystem build specs.
    /// </summary>
    public static class SubsystemBuildSpecUtilities
    {
        private const string SubsystemBuildSpecSymbolKey = "SubsystemBuildSpecSymbolKey";
        /// <summary>
        /// Create a compile specification for a subsystem.
        /// </summary>
        /// <param name="targetName">The subsystem name.</param>
        /// <param name="project">The project.</param>
        /// <returns>The compile spec.</returns>
        public static CompileSpecification CreateCompileSpecificationForSubsystem(QualifiedName targetName, Project project)
        {
            var definitionName = EnvoyManagementUtilities.FindSystemDiagramEnvoy(project).GetCompilableDefinitionName();
            var targetCompiler = MultiTargetCompilerHelpers.GetMultiTargetCompiler(project);
            var symbols = CreateSymbolsForSubsystemBuildSpec(targetName);
            // The spec carries the project's multi-target compiler identity, the subsystem symbol
            // table and an empty qualified name.
            var buildSpec = new BuildSpec(targetCompiler.TargetCompilerIdentity, symbols, QualifiedName.Empty);
            return new CompileSpecification(definitionName, buildSpec);
        }

        private static SymbolTable CreateSymbolsForSubsystemBuildSpec(QualifiedName targetName)
        {
            var symbols = SymbolTable.Create();
            symbols.Add(new Symbol(SubsystemBuildSpecSymbolKey, targetName.ToSerializedString(), SymbolType.Value));

            return symbols;
        }

        internal static bool IsSubsystemBuildSpec(BuildSpec spec)
        {
            // Only the symbol's presence matters; its value is ignored here.
            return spec.TryGetSymbol(SubsystemBuildSpecSymbolKey, out var _);
        }

        internal static IProcess FindSubsystem(ITree tree, BuildSpec spec)
        {
            var subsystemFullName = GetSubsystemName(spec);
            // A spec without the symbol yields an empty name, so null is returned without
            // searching the tree.
            return subsystemFullName.IsEmpty ? null : tree.FindProcessFromQualifiedName(subsystemFullName);
        }

        private static QualifiedName GetSubsystemName(BuildSpec spec)
        {
            return spec.TryGetSymbol(SubsystemBuildSpecSymbolKey, out var targetTypeSymbol) ?
                QualifiedName.Parse(targetTypeSymbol.Value) : QualifiedName.Empty;
        }
    }
}
