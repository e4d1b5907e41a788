using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary> A VI.Model implementation of the primitive </summary>
    public class IsLess : ComparisonNode
    {
        /// <summary> Constructor. </summary>
        public IsLess()
        {
            // Index 0 is the output, 1 is y and 2 is x; the accessors depend on this order. Note
            // that x is placed at Input1 geometry and y at Input2.
            Terminals.Insert(0, new NodeTerminal(Direction.Output, BuiltinDataType.Boolean, "x < y?", PrimitiveGeometries.ShiftedOutputTerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Input, BuiltinDataType.Double, "y", PrimitiveGeometries.Input2TerminalGeometry));
            Terminals.Insert(2, new NodeTerminal(Direction.Input, BuiltinDataType.Double, "x", PrimitiveGeometries.Input1TerminalGeometry));
            Width=28;
            Height=28;
        }

        /// <summary> Method exists to support the Visitor pattern </summary>
        /// <param name="visitor"> The visitor. </param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualVisitor = visitor as IVirtualInstrumentVisitor;
            
            if (virtualVisitor != null)
            {
                // If this visitor is from a type that subclasses IVirtualInstrument and wants
                // to be called before ProcessNode(this), call it.
                if (virtualVisitor.BaseCalling == ElementVisitorBaseCalling.Beginning)  
                    base.AcceptVisitor(visitor);   
                
                // This calls the node-specific overload instead of the comparison-node callback,
                // and the base visit is placed before or after it according to BaseCalling.
                virtualVisitor.VisitIsLess(this);
  
                // If this visitor is from a type that subclasses IVirtualInstrument and wants
                // to be called after ProcessNode(this), call it.
                if (virtualVisitor.BaseCalling == ElementVisitorBaseCalling.End)
                    base.AcceptVisitor(visitor);
            } else 
                base.AcceptVisitor(visitor);
        }

        #region public interface
        /// <summary>
        /// Gets the Input X Terminal.
        /// </summary>
        public Terminal InputXTerminal {get { return Terminals[2]; } }

        /// <summary>
        /// Gets the Input Y Terminal.
        /// </summary>
        public Terminal InputYTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the Output Terminal.
        /// </summary>
        public Terminal OutputTerminal { get { return Terminals[0]; } }
        #endregion
    }
}
