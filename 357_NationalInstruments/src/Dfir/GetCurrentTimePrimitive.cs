using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// This is LabVIEW's Get Current Time plug-in node.
    /// </remarks>
    public sealed class GetCurrentTimePrimitive : Primitive
    {
        /// <summary>
        /// This node has a single output terminal and no inputs.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
            new CommonPluginNodeTerminalInfo[]
        {
            new()
            {
                // The only terminal, at index 0, typed Timestamp.
                Name = "current time",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                DataType = SolvaNia.Timestamp
            }
        };

        // No public construction, must use the element factory to create new instances of primitives.
        private GetCurrentTimePrimitive(Diagram diagram)
            : base(diagram,
                _terminalData)
        {
        }

        /// <summary>
        /// Base copy only, since there are no fields.
        /// </summary>
        private GetCurrentTimePrimitive(Diagram newParentDiagram, GetCurrentTimePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new Get Current Time nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created Get Current Time node.</returns>
        public static GetCurrentTimePrimitive Create(Diagram diagram)
        {
            // The only public creation path.
            return new GetCurrentTimePrimitive(diagram);
        }

        /// <summary>
        /// Dispatches to the current-time visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitGetCurrentTimePrimitive(this);
        }

        /// <summary>
        /// Flagged as relying on runtime state: its output changes from call to call, so passes
        /// that honour this flag must not treat the node as a pure function.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.ReliesOnRuntimeState;

        /// <summary>
        /// Throws if the parent is not a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetCurrentTimePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The Get Current Time node's current time output node.</summary>
        public Terminal OutputTerminal => Terminals[0];

        public override int ResourceId => 1303;
    }
}
