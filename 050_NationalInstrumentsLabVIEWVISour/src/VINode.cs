using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Virtual instrument node is the base class for all virtual instrument specific nodes
    /// that includes additional VirtualInstrumentVisitor.
    /// </summary>
    public class VINode : Node
    {
        /// <summary>
        /// Called when this object is offered the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor being offered.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Non-VI visitors fall back to the base visit only and never reach VisitVINode.
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                // BaseCalling controls whether the base visit runs before or after VisitVINode.
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.BeforeSpecializedVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                vivisitor.VisitVINode(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.AfterSpecializedVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }   
    }

    /// <summary>
    /// ArrayToMatrix node class
    /// </summary>
    public class ArrayToMatrix : VINode
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public ArrayToMatrix() : base()
        {
            this.Width = 28;
            this.Height = 14;
            // The input and output terminals share the same two-dimensional double type, so the
            // node converts without reshaping the data.
            this.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray2D, "array", string.Empty, PrimitiveGeometries.Input1TerminalGeometry));
            this.Terminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray2D, "matrix", string.Empty, PrimitiveGeometries.Output1TerminalGeometry));
        }
    }

    /// <summary>
    /// MatrixToArray node class
    /// </summary>
    public class MatrixToArray : VINode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MatrixToArray()
            : base()
        {
            this.Width = 28;
            this.Height = 14;
            // The terminals mirror ArrayToMatrix, with the input and output roles swapped.
            this.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray2D, "matrix", string.Empty, PrimitiveGeometries.Input1TerminalGeometry));
            this.Terminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray2D, "array", string.Empty, PrimitiveGeometries.Output1TerminalGeometry));
        }
    }
}
