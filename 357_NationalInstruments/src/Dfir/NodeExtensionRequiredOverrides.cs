using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <inheritdoc cref="INodeExtension" />
    public abstract class NodeExtensionRequiredOverrides : Node
    {
        #region Constructor
        /// <inheritdoc />
        protected NodeExtensionRequiredOverrides(Diagram diagram) : base(diagram)
        {
        }

        /// <inheritdoc />
        protected NodeExtensionRequiredOverrides(Diagram newParentDiagram, NodeExtension nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        #endregion

        #region Node overrides

        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects => false;

        /// <inheritdoc />
        public override bool CausesDfirRootInvariantSideEffects => false;

        /// <inheritdoc />
        public override bool IsYielding => false;

        /// <inheritdoc />
        public override bool ReliesOnRuntimeState => false;

        /// <inheritdoc />
        public override bool ReliesOnDfirRootInvariantState => false;
        #endregion
    }
}
