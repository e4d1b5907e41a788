/*
 * Case structure selector model: a border node docked on the left whose outer terminal is a
 * Boolean input, and which reports that it cannot be deleted.
 */
using System;
using System.Windows;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;
using PrimitiveGeometries = NationalInstruments.LabVIEW.VI.SourceModel.PrimitiveGeometries;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public class CaseSelector : CaseTunnel
    {
        public CaseSelector()
        {
            var terminal = MakePrimaryOuterTerminal(null);
            terminal.Direction = Direction.Input;
            terminal.DataType = BuiltinDataType.Boolean;
            // The bounds are 7 by 14, and the hotspot at relative (0, 0.5) puts the terminal's
            // anchor at the middle of its left edge.
            terminal.Bounds = new Rect(0, 0, 7, 14);
            terminal.RelativeHotspotX = 0;
            terminal.RelativeHotspotY = 0.5;
            Docking = BorderNodeDocking.Left;            
        }

        public override bool CanDelete
        {
            get
            {
                return false;
            }
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vsm;
            if ((vsm = visitor as IVirtualInstrumentVisitor) != null)
            {
                // For a VI visitor, BaseCalling decides whether base traversal runs before or
                // after VisitCaseSelector, and any other value skips the base call entirely.
                // Non-VI visitors get only the base behavior.
                if (vsm.BaseCalling == ElementVisitorBaseCalling.BeforeVisitorMethod)
                    base.AcceptVisitor(visitor);
                vsm.VisitCaseSelector(this);
                if (vsm.BaseCalling == ElementVisitorBaseCalling.AfterVisitorMethod)
                    base.AcceptVisitor(visitor);
            }
            else base.AcceptVisitor(visitor);
        }
    }
}
