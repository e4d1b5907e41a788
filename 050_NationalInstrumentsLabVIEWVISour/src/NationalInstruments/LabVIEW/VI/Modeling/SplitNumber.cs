/*
 * Model for a 28 by 28 node with one UInt32 input and two UInt16 outputs. Its terminals are
 * exposed through index-based properties, and VI visitors reach it through VisitSplitNumber.
 */
using System;

using System.Windows;

using NationalInstruments.LabVIEW.VI;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;

using PrimitiveGeometries = NationalInstruments.LabVIEW.VI.SourceModel.PrimitiveGeometries;

namespace NationalInstruments.LabVIEW.VI.Modeling
{
    public class SplitNumber : Node
    {
        public SplitNumber()
        {
            Width = 28;
            Height = 28;
            // The insertion order fixes the indexes the properties below read: 0 is x, 1 is
            // high(x) and 2 is low(x). Reordering these calls would change what those accessors
            // return.
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.UInt32, "x", PrimitiveGeometries.Input1TerminalGeometry));
            // high(x) takes the second output geometry and low(x) the first, so the terminal at
            // index 2 occupies the first output slot.
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.UInt16, "high(x)",PrimitiveGeometries.Output2TerminalGeometry));
            Terminals.Insert(2, new NodeTerminal(Direction.Output, BuiltinDataType.UInt16, "low(x)", PrimitiveGeometries.Output1TerminalGeometry));
        }

        public Terminal XTerminal                   { get { return Terminals[0]; } }
        public Terminal HighOfXTerminal             { get { return Terminals[1]; } }
        public Terminal LowOfXTerminal              { get { return Terminals[2]; } }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vsm;
            if ((vsm = visitor as IVirtualInstrumentVisitor) != null)
            {
                // As in the other node models, BaseCalling picks whether base traversal runs
                // before or after the visit.
                if (vsm.BaseCalling == ElementVisitorBaseCalling.BeforeVisitorMethod)
                    base.AcceptVisitor(visitor);
                vsm.VisitSplitNumber(this);
                if (vsm.BaseCalling == ElementVisitorBaseCalling.AfterVisitorMethod)
                    base.AcceptVisitor(visitor);
            }
            else base.AcceptVisitor(visitor);
        }
    }
}
