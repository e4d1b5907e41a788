using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Forwards a value to a <see cref="FeedbackInputNode"/>.
    /// </summary>
    public sealed class FeedbackOutputNode : Node
    {
        /// <summary>
        /// The output terminal.
        /// </summary>
        public Terminal OutputTerminal { get; private set; }

        /// <summary>
        /// The associated input node.
        /// </summary>
        public FeedbackInputNode InputNode { get; private set; }

        /// <summary>
        /// Gets the node to which this node is associated.
        /// </summary>
        protected override IEnumerable<Node> AssociatedNodes
        {
            get
            {
                yield return InputNode;
                if (InitializerBorderNode != null)
                {
                    yield return InitializerBorderNode;
                }
            }
        }

        /// <summary>
        /// Under the terminal style, an "init" input is created on this node; under the loop style,
        /// the initializer border node supplies the value instead.
        /// </summary>
        internal FeedbackOutputNode(Diagram parentDiagram, Loop initializerHostLoop, DataTypes.ValriTor type)
            : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            OutputTerminal = CreateTerminal(Direction.Output, type, "output");
            if (initializerHostLoop == null)
            {
                InitialValueInTerminal = CreateTerminal(Direction.Input, type, "init");
            }
        }

        #region Copiability

        private FeedbackOutputNode(Diagram newParentDiagram, FeedbackOutputNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            OutputTerminal = Terminals[nodeToCopy.OutputTerminal.Index];
            if (nodeToCopy.InitialValueInTerminal != null)
            {
                InitialValueInTerminal = Terminals[nodeToCopy.InitialValueInTerminal.Index];
            }

            // This shares the completion step with FeedbackInputNode, so the copying order does
            // not matter.
            FeedbackInputNode.InputAndOutputNodesCopied(nodeToCopy.InputNode, nodeToCopy, copyInfo);
        }

        internal void AssociateNodes(FeedbackInitializerNode initializerNode, FeedbackInputNode inputNode)
        {
            Verifier.VerifyArgumentIsNotNull(inputNode, nameof(inputNode));

            InitializerBorderNode = initializerNode;
            InputNode = inputNode;

            // This must run after the initial terminal exists, because it caches one of the two
            // init sources. Under the terminal style it picks InitialValueInTerminal.
            InitializationTerminalReference = initializerNode == null ? InitialValueInTerminal : InitializerBorderNode.Terminal;
        }

        #endregion

        /// <summary>
        /// Gets the terminal that should be wired to the inner loop node to initialize the feedback node value(s).
        /// If this is this value has an output border node on the inner cycle, it will return that terminal. Otherwise it
        /// will return the initial value terminal (which is non-null only if <see cref="NationalInstruments.Dfir.Loop"/> Init style is Terminal.)
        /// </summary>
        /// <returns>The terminal to wire to your init node or enumerable empty if none is desired.</returns>
        public Terminal InitializationTerminalReference { get; private set; }

        /// <summary>
        /// The init <see cref="Terminal"/>. This
        /// is a terminal on the outside of the loop that the outside world can use to override the loop init
        /// value for this controller. This only exists if the init style of the loop is "Terminal".
        /// </summary>
        public Terminal InitialValueInTerminal { get; private set; }

        /// <summary>
        /// Gets the associated initializer border node
        /// </summary>
        public FeedbackInitializerNode InitializerBorderNode { get; private set; }

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.FeedbackOutputNode"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFeedbackOutputNode(this);
        }

        /// <summary>
        /// Copy a <see cref="Node"/> and add it to an existing diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FeedbackOutputNode((Diagram)newParentNode, this, copyInfo);
        }
    }
}
