using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a CallChain function node.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "This class is instantiated in the Serializable dataSet.")]
    public sealed class CallChain : Node
    {
        #region Instantiation
        /// <summary>
        /// The name of the single terminal for this node.  This is a constant in case we wish to change it.
        /// </summary>
        private static readonly string _callChainTerminalName = "call chain";

        /// <summary>
        /// Initializes a new instance of the <see cref="CallChain"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        public CallChain(Diagram parentDiagram)
         : base(parentDiagram)
        {
            // This is the node's only terminal, which is why OutputTerminal can read index 0.
            CreateTerminal(Direction.Output, SolvaNia.SingleArray1D, _callChainTerminalName);
        }

        /// <summary>
        /// The terminal is not created again here; the copy gets it from the base copy constructor.
        /// </summary>
        private CallChain(Diagram newParentDiagram, CallChain nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        #endregion

        #region INode Methods

        /// <summary>
        /// This is called by NodeCopyInfo.CopyNode() for each copied node copy.
        /// </summary>
        /// <param name="newParentNode">The parent node.</param>
        /// <param name="copyInfo">Information about this node copy.</param>
        /// <returns>A copy of the input object.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, or the cast throws.
            return new CallChain((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCallChain(this);
        }
        #endregion

        /// <summary>
        ///  Returns the output terminal for this node.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];
    }
}
