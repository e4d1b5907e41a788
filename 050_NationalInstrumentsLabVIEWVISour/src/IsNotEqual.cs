/*
 * Not Equal? comparison node with a Boolean output and two Double inputs, drawn at a fixed 28 by
 * 28. The constructor inserts its terminals at indices 0 to 2, ahead of any terminals the base
 * adds, in the order output, y, x. The index-based accessors depend on that order, so changing an
 * insert position breaks them. AcceptVisitor sends IVirtualInstrumentVisitor instances to
 * VisitIsNotEqual and surrounds that call with the base visit as BaseCalling directs.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An element representing the Not Equal? comparison node.
    /// </summary>
    public class IsNotEqual : ComparisonNode
    {
        /// <summary>
        /// Constructor for instances of <see cref="IsNotEqual"/>.
        /// </summary>
        public IsNotEqual() : base()
        {
            // insert output terminal
            Terminals.Insert(0, new NodeTerminal(Direction.Output, BuiltinDataType.Boolean, @"x != y?", PrimitiveGeometries.ShiftedOutputTerminalGeometry));
            // insert input 2 terminal
            Terminals.Insert(1, new NodeTerminal(Direction.Input, BuiltinDataType.Double, "y", PrimitiveGeometries.Input2TerminalGeometry));
            // insert input 1 terminal
            Terminals.Insert(2, new NodeTerminal(Direction.Input, BuiltinDataType.Double, "x", PrimitiveGeometries.Input1TerminalGeometry));
            //Set the width and height
            this.Width = 28;
            this.Height = 28;
        }

        /// <summary>
        /// When BaseCalling is BeforeChildren the base visit runs first, and when it is
        /// AfterChildren it runs last.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor instrumentVisitor = visitor as IVirtualInstrumentVisitor;
            
            if (instrumentVisitor != null)
            {
                if (instrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeChildren)
                    base.AcceptVisitor(visitor);
                instrumentVisitor.VisitIsNotEqual(this);
                if (instrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterChildren)
                    base.AcceptVisitor(visitor);
            }
            else
                base.AcceptVisitor(visitor);
        }
        /// <summary>
        /// Index 2 is x, because it was inserted last among the three.
        /// </summary>
        public Terminal InputXTerminal
        {
            get { return base.Terminals[2]; }
        }
        public Terminal InputYTerminal
        {
            get { return base.Terminals[1]; }
        }
        public Terminal OutputTerminal
        {
            // Index 0 is the Boolean result.
            get { return base.Terminals[0]; }
        }
        
    }
}
