using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Defines the loop iteration built-in node.
    /// </summary>
    public class LoopIteration : LoopBuiltIn
    {
        /// <summary>
        /// The hotspot x of 1.0 puts the wiring point on the right edge, because this terminal is
        /// an output.
        /// </summary>
        private static readonly TerminalGeometry _sharedTerminalGeometry = new TerminalGeometry(0d, 0d, 14d, 14d, 1.0d, 0.5d);
        /// <summary>
        /// Initializes a new instance of the <see cref="LoopIteration"/> class.
        /// </summary>
        public LoopIteration()
        {
            this.Width = 14d;
            this.Height = 14d;
            // The terminal is an Int32 output named "index".
            this.Terminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.Int32, "Output", "index", _sharedTerminalGeometry));
        }
        
        /// <summary>
        /// Accepts a visitor of the node’s hierarchical structure.
        /// </summary>
        /// <param name="visitor">The visitor requesting access.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor visitor2 = visitor as IVirtualInstrumentVisitor;

            if (visitor2 != null)
            {
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                visitor2.VisitLoopIteration(this);

                if (visitor2.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }

                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Move the loop index to its default location.
        /// </summary>
        /// <param name="loop">Loop that contains the loop index.</param>
        public static void MoveToDefaultLocation(Loop loop)
        {
            if (loop.Iteration != null)
            {
                Diagram diagram = loop.NestedDiagram;
                // Places the iteration node 7 units in from the bottom-left corner of the nested
                // diagram. With an 80-high diagram and a 14-high node, Top = 80 - 14 - 7 = 59.
                loop.Iteration.Top = diagram.Height - loop.Iteration.Height - 7d;
                loop.Iteration.Left = 7d;
            }
        }
    }
}
