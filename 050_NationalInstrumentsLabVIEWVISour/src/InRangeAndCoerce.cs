using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary> A VI.Model implementation of the primitive </summary>
    public class InRangeAndCoerce : ComparisonNode
    {
        /// <summary> Constructor. </summary>
        public InRangeAndCoerce()
        {
            // Terminal indices are fixed by this insertion order: outputs at 0 and 1, then lower
            // limit, x and upper limit at 2 to 4. The accessors below read these indices directly,
            // so reordering here silently rebinds them.
            Terminals.Insert(0, new NodeTerminal(Direction.Output, BuiltinDataType.Boolean, "In Range?", PrimitiveGeometries.Output2TerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.Double, "coerced(x)", PrimitiveGeometries.Output1TerminalGeometry));
            Terminals.Insert(2, new NodeTerminal(Direction.Input, BuiltinDataType.Double, "lower limit", PrimitiveGeometries.Input3TerminalGeometry));
            Terminals.Insert(3, new NodeTerminal(Direction.Input, BuiltinDataType.Double, "x", PrimitiveGeometries.Input2TerminalGeometry));
            Terminals.Insert(4, new NodeTerminal(Direction.Input, BuiltinDataType.Double, "upper limit", PrimitiveGeometries.Input1TerminalGeometry));
            // The node is 42 tall, taller than the 28 of the two-input comparisons, to fit three
            // input terminals.
            Width=28;
            Height=42;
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
                
                // This visitor overload is specific to this node, so a virtual instrument visitor
                // never reaches the generic comparison-node callback for it.
                virtualVisitor.VisitInRangeAndCoerce(this);  

                // If this visitor is from a type that subclasses IVirtualInstrument and wants
                // to be called after ProcessNode(this), call it.
                if (virtualVisitor.BaseCalling == ElementVisitorBaseCalling.End)
                    base.AcceptVisitor(visitor);
            } 
            else 
                base.AcceptVisitor(visitor);  
        }

        #region public interface

        /// <summary>
        /// Retrieves output boolean terminal
        /// </summary>
        public Terminal OutputInRangeTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Retrieves output coerced x terminal
        /// </summary>
        public Terminal OutputCoercedTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Retrieves input lower limit terminal
        /// </summary>
        public Terminal InputLowerLimitTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Retrieves input x terminal
        /// </summary>
        public Terminal InputXTerminal { get { return Terminals[3]; } }

        /// <summary>
        /// Retrieves input high/upper limit terminal
        /// </summary>
        public Terminal InputUpperLimitTerminal { get { return Terminals[4]; } }
        #endregion
    }
}
