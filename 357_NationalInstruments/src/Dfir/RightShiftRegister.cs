using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A <see cref="BorderNode"/> that is specific for a <see cref="Loop"/>. It represents a dataflow shift that feeds a value forward
    /// to the next iteration of the Loop.
    /// </summary>
    public sealed class RightShiftRegister : BorderNode
    {
        internal RightShiftRegister(Loop parentLoop, ValriTor dataType) : base(parentLoop)
        {
            // Although it's not necessary to use the same dataType on both sides, do it for simplicity.
            CreateStandardTerminals(Direction.Output, 1, 1, dataType);
        }

        private RightShiftRegister(Loop newParentLoop, RightShiftRegister nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentLoop, nodeToCopy, copyInfo)
        {
            // The pairing is restored only when the left shift register was copied in the same
            // operation. Otherwise AssociatedLeftShiftRegister stays null.
            if (copyInfo.TryGetMappingFor(nodeToCopy.AssociatedLeftShiftRegister, out Node leftShiftRegister))
            {
                AssociatedLeftShiftRegister = (LeftShiftRegister)leftShiftRegister;
                // The link is set on both sides, so each register refers to its copied partner.
                AssociatedLeftShiftRegister.AssociatedRightShiftRegister = this;
            }
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RightShiftRegister((Loop)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The associated <see cref="LeftShiftRegister"/>.
        /// </summary>
        public LeftShiftRegister AssociatedLeftShiftRegister { get; internal set; }

        /// <summary>
        /// The terminal that is contained in the block diagram.
        /// </summary>
        public Terminal InnerTerminal => GetInnerTerminalInternal(0, 0);

        /// <summary>
        /// The terminal that is contained on the border of the node.
        /// </summary>
        public Terminal OuterTerminal => GetOuterTerminalInternal(0);

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitRightShiftRegister(this);
        }

        /// <summary>
        /// Propagates data type down all the border node terminal.
        /// </summary>
        /// <param name="dataType">The new data type.</param>
        public void SetDataType(ValriTor dataType)
        {
            // This sets every terminal of the node, both inside and outside the loop, to the same
            // type.
            SetAllDataTypes(dataType);
        }
    }
}
