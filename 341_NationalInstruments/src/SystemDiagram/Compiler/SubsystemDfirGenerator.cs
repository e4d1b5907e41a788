/*
 * Generates DFIR for the single subsystem process selected by a subsystem build spec. It resolves
 * the process from the system design definition's root tree, using the name stored in the spec. It
 * then stamps the DFIR root and its block diagram with a content name derived from the process
 * identifier. Finally it hands the process to a target process builder that fills the root.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.DfirBuilder;

namespace NationalInstruments.SystemDiagram.Compiler
{
    internal sealed class SubsystemDfirGenerator : IDfirGenerator
    {
        private readonly IDfirBuilderRegistry _registry;

        public SubsystemDfirGenerator(IDfirBuilderRegistry registry)
        {
            _registry = registry;
        }

        public void Generate(DfirRoot dfirRoot, ICompilableModel sourceModel, BuildSpec buildSpec, CompileCancellationToken cancellationToken)
        {
            var process = FindSubsystem(sourceModel, buildSpec);
            if (process == null)
            {
                // Generation stops here when the spec names no subsystem or the named one is not
                // in the tree.
                throw new InvalidStateException("Could not find subsystem.");
            }

            Initialize(dfirRoot, process);
            var dfirBuilder = new TargetProcessDfirBuilder(process, _registry);
            dfirBuilder.Build(dfirRoot);
        }

        private static IProcess FindSubsystem(ICompilableModel sourceModel, BuildSpec buildSpec)
        {
            ITree tree = ((SystemDesignDefinition)sourceModel).SystemModelFacade.RootTree;
            return SubsystemBuildSpecUtilities.FindSubsystem(tree, buildSpec);
        }

        private void Initialize(DfirRoot dfirRoot, IProcess subsystem)
        {
            var qualifiedName = dfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(subsystem.Identifier);
            dfirRoot.SetSourceModelIds(qualifiedName);

            dfirRoot.BlockDiagram.SetSourceModelIds(qualifiedName);
        }
    }
}
