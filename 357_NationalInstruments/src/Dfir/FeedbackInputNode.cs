using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Reads the value of a <see cref="NationalInstruments.Dfir.FeedbackOutputNode"/>.
    /// </summary>
    public sealed class FeedbackInputNode : Node
    {
        /// <summary>
        /// Gets or sets the delay, in the number of loop iterations where the terminals of the <see cref="FeedbackInputNode"/> will have no initial value.
        /// </summary>
        public int Delay { get; set; }

        /// <summary>
        /// Gets the 'enable' <see cref="Terminal"/>.
        /// </summary>
        public Terminal EnableTerminal { get; private set; }

        /// <summary>
        /// The field is readonly because the style decides which terminals and border node exist;
        /// changing it after creation would leave the trio inconsistent.
        /// </summary>
        private readonly InitializationStyle _initializationStyle;

        /// <summary>
        /// Gets the style of initialization for this feedback node.
        /// </summary>
        public InitializationStyle InitializationStyle { get { return _initializationStyle; } }

        #region Node Overrides

        /// <summary>
        /// Gets other nodes associated with this node.
        /// </summary>
        protected override IEnumerable<Node> AssociatedNodes
        {
            get
            {
                // OutputNode is assumed to be set. That is true after Create, and after copying
                // once InputAndOutputNodesCopied has found both copies.
                yield return OutputNode;
                if (InitializerBorderNode != null)
                {
                    yield return InitializerBorderNode;
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the terminal that should be wired to the inner loop node to initialize the feedback node value(s).
        /// </summary>
        /// <returns>The terminal to wire to your init node or enumerable empty if none is desired.</returns>
        public Terminal InitializationTerminalReference
        {
            // Exactly one of these exists. The border node is used under InitializerOnLoop, and
            // otherwise the output node's "init" terminal is used.
            get { return InitializerBorderNode != null ? InitializerBorderNode.Terminal : OutputNode.InitialValueInTerminal; }
        }

        /// <summary>
        /// Gets the associated initializer border node wrapping the loop init value.
        /// </summary>
        public FeedbackInitializerNode InitializerBorderNode { get; private set; }

        /// <summary>
        /// The associated feedback output node.
        /// </summary>
        public FeedbackOutputNode OutputNode { get; private set; }

        /// <summary>
        /// The feedback terminal.
        /// </summary>
        public Terminal FeedbackTerminal { get; private set; }

        #region Private Constructor

        /// <summary>
        /// Creates a pair of input and output feedback node.
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the input node.</param>
        /// <param name="hasEnableTerminal">True if the input node will have an enable terminal.</param>
        /// <param name="delay">The number of iterations of the init value's ports value, required for this input node to start emitting values.</param>
        /// <param name="initializationStyle">Indicates how the feedback values get initialized.</param>
        /// <param name="initializerHostLoop">The loop node. If null if InitializationStyle is not InitializerOnLoop.</param>
        /// <param name="type">The data type with which feedback node is to be created.</param>
        public static FeedbackInputNode Create(Diagram parentDiagram, bool hasEnableTerminal, int delay, InitializationStyle initializationStyle, Loop initializerHostLoop, DataTypes.ValriTor type)
        {
            // These two checks together mean a host loop is given if and only if the style is
            // InitializerOnLoop. The output node and the border node both depend on that pairing.
            if (initializationStyle == InitializationStyle.InitializerOnLoop && initializerHostLoop == null)
            {
                throw new InvalidOperationException("initHostLoop must not be null if initStyle is LoopInit");
            }

            if (initializationStyle != InitializationStyle.InitializerOnLoop && initializerHostLoop != null)
            {
                throw new InvalidOperationException("initHostLoop must be null when init style is not LoopInit");
            }

            // Passing the host loop here decides whether the output node gets its own "init" input
            // terminal; it gets one only when the loop is null.
            var outputNode = new FeedbackOutputNode(parentDiagram, initializerHostLoop, type);
            var inputNode = new FeedbackInputNode(parentDiagram, hasEnableTerminal, delay, initializationStyle, type);
            FeedbackInitializerNode initializerBorderNode = null;
            if (initializerHostLoop != null)
            {
                initializerBorderNode = new FeedbackInitializerNode(initializerHostLoop, type);
                initializerBorderNode.AssociateNodes(inputNode, outputNode);
            }
            // Both sides are linked even when initializerBorderNode is null, so every pair always
            // knows its partner.
            outputNode.AssociateNodes(initializerBorderNode, inputNode);
            // Linking the input node last adds the order connection that runs from the output node
            // to this node.
            inputNode.AssociateNodes(initializerBorderNode, outputNode);
            return inputNode;
        }

        /// <summary>
        /// Create an enable terminal on this node. Has no effect if the node already has an enable terminal.
        /// </summary>
        public Terminal CreateEnableTerminal()
        {
            if (EnableTerminal == null)
            {
                EnableTerminal = CreateTerminal(Direction.Input, DataTypes.SolvaNia.Boolean, "enable");
            }
            return EnableTerminal;
        }

        private FeedbackInputNode(Diagram parentDiagram, bool hasEnableTerminal, int delay, InitializationStyle initializationStyle, DataTypes.ValriTor type)
            : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            // A delay of zero is allowed. A negative delay is rejected.
            Verifier.Verify(delay, delay >= 0, ExceptionGenerator.ArgumentOutOfRange, nameof(delay));
            Log.Assert(1436365489, Enum.IsDefined(typeof(InitializationStyle), initializationStyle), "FeedbackInputNode assertion failure");

            FeedbackTerminal = CreateTerminal(Direction.Input, type, "feedback");
            if (hasEnableTerminal)
            {
                CreateEnableTerminal();
            }
            Delay = delay;
            _initializationStyle = initializationStyle;
        }

        #endregion

        #region Copiability

        private FeedbackInputNode(Diagram newParentDiagram, FeedbackInputNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // This check requires that the output node of the source is still attached to a
            // diagram.
            Verifier.Verify(nodeToCopy, nodeToCopy.OutputNode.ParentNode != null, ExceptionGenerator.InvalidState, "FeedbackOutputNode has null parent");
            // Terminals are looked up by index because the base copy constructor recreates them in
            // the same order.
            FeedbackTerminal = Terminals[nodeToCopy.FeedbackTerminal.Index];
            EnableTerminal = nodeToCopy.EnableTerminal != null ? Terminals[nodeToCopy.EnableTerminal.Index] : null;
            Delay = nodeToCopy.Delay;
            _initializationStyle = nodeToCopy.InitializationStyle;

            // Both the input and the output copy constructors call this. Whichever copy is made
            // second finds its partner and completes the wiring; the earlier call returns early.
            InputAndOutputNodesCopied(nodeToCopy, nodeToCopy.OutputNode, copyInfo);
        }

        internal static void InputAndOutputNodesCopied(FeedbackInputNode oldInputNode, FeedbackOutputNode oldOutputNode, NodeCopyInfo copyInfo)
        {
            // This returns early when the partner has not been copied yet, or was not copied at
            // all.
            if (!(copyInfo.GetMappingFor(oldInputNode) is FeedbackInputNode newInputNode)) { return; }

            if (!(copyInfo.GetMappingFor(oldOutputNode) is FeedbackOutputNode newOutputNode)) { return; }

            if (oldInputNode.InitializerBorderNode != null)
            {
                newInputNode.InitializerBorderNode = (FeedbackInitializerNode)copyInfo.GetMappingFor(oldInputNode.InitializerBorderNode);
                // A null mapping means the loop that holds the initializer was not part of this
                // copy. Such a copy is rejected because the pair would be left half-initialized.
                if (newInputNode.InitializerBorderNode == null)
                {
                    throw new NotSupportedException("copying of feedback nodes without copying the loop containing the init node");
                }
                newInputNode.InitializerBorderNode.AssociateNodes(newInputNode, newOutputNode);
            }
            newOutputNode.AssociateNodes(newInputNode.InitializerBorderNode, newInputNode);
            newInputNode.AssociateNodes(newInputNode.InitializerBorderNode, newOutputNode);
        }

        internal void AssociateNodes(FeedbackInitializerNode initializerNode, FeedbackOutputNode outputNode)
        {
            Verifier.VerifyArgumentIsNotNull(outputNode, nameof(outputNode));
            InitializerBorderNode = initializerNode;
            OutputNode = outputNode;

            // This forces the output node to be scheduled before the input node. If it were
            // dropped, the read could run before the value was written.
            CreateOrderConnection(outputNode, this);
        }

        #endregion

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.FeedbackInputNode"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFeedbackInputNode(this);
        }

        /// <summary>
        /// Copy a <see cref="Node"/> and add it to an existing diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FeedbackInputNode((Diagram)newParentNode, this, copyInfo);
        }
    }
}
