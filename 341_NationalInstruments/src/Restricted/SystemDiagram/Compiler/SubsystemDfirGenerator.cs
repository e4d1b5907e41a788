using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MetaDiagram.Compiler;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel.DfirBuilder;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Implements <see cref="IDfirGenerator"/> to create a DFIR graph
    /// representing the given subsystem in a <see cref="SystemDesignDefinition"/>.
    /// </summary>
    internal class SubsystemDfirGenerator : IDfirGenerator
    {
        private readonly IDfirBuilderRegistry _registry;

        /// <summary>
        /// Creates an instance of <see cref="SubsystemDfirGenerator"/>.
        /// </summary>
        /// <param name="registry">Class that manages Dfir builders.</param>
        public SubsystemDfirGenerator(IDfirBuilderRegistry registry)
        {
            _registry = registry;
        }

        /// <inheritdoc />
        public void Generate(
            DfirRoot dfirRoot,
            ICompilableModel sourceModel,
            BuildSpec buildSpec,
            CompileCancellationToken cancellationToken)
        {
            var subsystem = FindSubsystem(sourceModel, buildSpec);
            // Must run before Build, so any sinks the builder creates inside the block diagram
            // already see the subsystem-scoped ids.
            Initialize(dfirRoot, subsystem);
            var targetProcessDfirBuilder = new TargetProcessDfirBuilder(
                subsystem,
                _registry);
            targetProcessDfirBuilder.Build(dfirRoot);
        }

        private static IProcess FindSubsystem(
            ICompilableModel sourceModel,
            BuildSpec buildSpec)
        {
            // The direct cast throws InvalidCastException for any other model type, so this
            // generator accepts only system design definitions.
            var systemDesignDefinition = (SystemDesignDefinition)sourceModel;
            // Initialize uses the result without a null check.
            var subsystem = SubsystemBuildSpecUtilities.FindSubsystem(systemDesignDefinition.SystemModelFacade.RootTree, buildSpec);
            return subsystem;
        }

        /// <summary>
        /// Set source ids for the top-level diagram and block diagram to make
        /// sure that any sinks that are created inside the block diagram
        /// (such as the error out sink for the main VI) are scoped properly.
        /// </summary>
        private void Initialize(DfirRoot dfirRoot, IProcess subsystem)
        {
            dfirRoot.SetSourceModelId(dfirRoot.Name.CreateContentName(subsystem.Identifier));
            // The block diagram gets the same content name as the root, and both are derived from
            // the subsystem identifier.
            dfirRoot.BlockDiagram.SetSourceModelId(dfirRoot.Name.CreateContentName(subsystem.Identifier));
        }
    }
}
