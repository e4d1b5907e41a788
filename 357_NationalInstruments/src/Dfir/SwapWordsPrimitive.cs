using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that swap the words
    /// </summary>
    public sealed class SwapWordsPrimitive : Primitive
    {
        /// <summary>
        /// Terminal order here fixes the index of each terminal: the output is Terminals[0] and the
        /// input Terminals[1], so reordering entries breaks OutputTerminal and InputTerminal.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // Both terminals are typed UInt32, so this is the default signature the node
                // starts with before type propagation.
                Name = "word swapped",
                Direction = Direction.Output,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.UInt32
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "data",
                Direction = Direction.Input,
                Usage = TerminalUsage.Input,
                DataType = SolvaNia.UInt32
            }
        };

        /// <summary>
        /// Construction goes through Create so every instance gets the shared terminal layout.
        /// </summary>
        private SwapWordsPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy constructor leaves terminal setup to the base copy, which rebuilds terminals
        /// from the source node rather than from _terminalData.
        /// </summary>
        private SwapWordsPrimitive(Diagram newParentDiagram, SwapWordsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create SwapWordsPrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static SwapWordsPrimitive Create(Diagram diagram)
        {
            // Each call makes a new node in the given diagram; nothing is cached or shared between
            // calls.
            return new SwapWordsPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch: each primitive has its own visitor method, so a new primitive needs
            // a matching INodeVisitor member.
            visitor.VisitSwapWordsPrimitive(this);
        }

        /// <summary>
        /// Copies a node into a diagram. This type of node doesn't use most of parameters and just create a blank instance.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other Node type throws
            // InvalidCastException.
            return new SwapWordsPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets output terminal.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        public override int ResourceId => 1163;
    }
}
