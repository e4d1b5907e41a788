using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>A left shift register on a loop</summary>
    public sealed class LeftShiftRegister : BorderNode
    {
        /// <summary>
        /// Each history level gets one inner terminal on top of a shared outer terminal. For a
        /// depth of 3 there are 3 inner terminals.
        /// </summary>
        internal LeftShiftRegister(Loop parentLoop, ValriTor dataType, int historyDepth) :
            base(parentLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");
            // A depth of zero or less would create no inner terminals, so it is rejected.
            Verifier.Verify(historyDepth, historyDepth > 0, ExceptionGenerator.Argument, "historyDepth");

            CreateStandardTerminals(Direction.Input, (uint)historyDepth, (uint)historyDepth, dataType);
            parentLoop.AssociateLeftShiftRegister(this);
        }

        // Copy CTor
        private LeftShiftRegister(Loop newParentLoop, LeftShiftRegister nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentLoop, nodeToCopy, copyInfo)
        {
            Node mappedNode;

            // The right register is linked only when it was copied in the same operation;
            // otherwise the copy stays unpaired until it is linked later.
            if (copyInfo.TryGetMappingFor(nodeToCopy.AssociatedRightShiftRegister, out mappedNode))
            {
                AssociatedRightShiftRegister = (RightShiftRegister)mappedNode;
                // The link runs both ways, so each side of the pair can reach the other.
                AssociatedRightShiftRegister.AssociatedLeftShiftRegister = this;
            }
            newParentLoop.AssociateLeftShiftRegister(this);
        }

        /// <inheritdoc/>
        protected override void DisconnectAdditionalReferencesFromParent()
        {
            ((Loop)ParentStructure).DisassociateLeftShiftRegister(this);
            // The loop's register list is cleaned first, so the loop never keeps a register that
            // has been detached.
            base.DisconnectAdditionalReferencesFromParent();
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LeftShiftRegister((Loop)newParentNode, this, copyInfo);
        }

        /// <summary>The right shift register on the right side of the loop and associated to this left shift register</summary>
        public RightShiftRegister AssociatedRightShiftRegister { get; internal set; }

        /// <summary>The inner terminal of this left shift register. This is the base/index 0 terminal.</summary>
        public Terminal InnerTerminal { get { return GetInnerTerminalInternal(0, 0); } }

        /// <summary>The outer terminal of this left shift register</summary>
        public Terminal OuterTerminal { get { return GetOuterTerminalInternal(0); } }

        /// <summary>The number of historical inner terminals.</summary>
        public int HistoryDepth
        {
            get
            {
                // This assumes inner and outer terminals come in equal numbers. Six terminals give
                // a depth of 3.
                return Terminals.Count / 2;
            }
        }

        /// <summary>
        /// Check whether LSR is been initialized.
        /// </summary>
        public bool IsInitialized { get { return OuterTerminal.IsConnected; } }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // The value carried over from the previous iteration is state that persists at
            // runtime.
            get { return RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        #region Compiler-Related Methods

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLeftShiftRegister(this);
        }
        #endregion Compiler-Related Methods

        /// <summary>Sets the data type of all terminals of this shift register.</summary>
        public void SetDataType(ValriTor dataType)
        {
            SetAllDataTypes(dataType);
        }
    }
}
