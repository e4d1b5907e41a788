using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that computes the tangent
    /// </summary>
    public sealed class TangentPrimitive : Primitive
    {
        /// <summary>
        /// The output is at index 0 and the input at index 1; the accessor properties below depend
        /// on this order.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // Both terminals default to Double, so a wire of another numeric type relies on
                // later type handling to adapt.
                Name = "tan(x)",
                Direction = Direction.Output,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Double
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "x",
                Direction = Direction.Input,
                Usage = TerminalUsage.Input,
                DataType = SolvaNia.Double
            }
        };

        /// <summary>
        /// Private so that instances come only from Create with the shared terminal table.
        /// </summary>
        private TangentPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy path reuses the base copy logic and does not reread _terminalData.
        /// </summary>
        private TangentPrimitive(Diagram newParentDiagram, TangentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create TangentPrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static TangentPrimitive Create(Diagram diagram)
        {
            // Returns a fresh node attached to the given diagram.
            return new TangentPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Routes to the visitor method for this node type only.
            visitor.VisitTangentPrimitive(this);
        }

        /// <summary>
        /// Copies a node into a diagram. This type of node doesn't use most of parameters and just create a blank instance.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode has to be a Diagram or the cast throws.
            return new TangentPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets output terminal.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        public Terminal TanOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 1202;
    }
}
