/*
 * Exposes the right side of a classic loop shift register read from the heap, together with the
 * left sides linked to it. The inner and outer terminals come from a Terminals list that must hold
 * exactly two entries. The history size is the number of left controllers. The left terminals are
 * reached by indexing LeftControllers, whose entries are read as LeftShiftRegister.
 */
using System;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <include file='../../doc/doc.xml' path='doc/class[@name="RightShiftRegister"]/*' />
    [ClassID(ClassID.RightShiftRegister)]
    public class RightShiftRegister : RightController, IShiftRegister
    {
        /// <include file='../../doc/doc.xml' path='doc/member[@name="TemporaryCopy"]/*' />
        public bool TemporaryCopy
        {
            // Stored in the CanUseImmediateDraw flag rather than in a tag of its own; Scale reads
            // that same flag as CanUseImmediateDraw.
            get { return GetFlag(BasicObjectFlag.CanUseImmediateDraw); }
            set { SetFlag(BasicObjectFlag.CanUseImmediateDraw, value); }
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="InnerTerminal"]/*' />
        public Terminal InnerTerminal
        {
            get
            {
                // Any count other than two throws. As a result, the first entry is the inner
                // terminal and the last is the outer one, and FirstOrDefault cannot fall back to
                // null here.
                if (Terminals.Count != 2)
                    throw new InvalidOperationException("Expected only 2 terminals on shift register");
                else
                    return Terminals.FirstOrDefault();
            }
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="OuterTerminal"]/*' />
        public Terminal OuterTerminal
        {
            get
            {
                // The same two-terminal rule as InnerTerminal applies, so the inner and outer
                // terminals are always distinct entries.
                if (Terminals.Count != 2)
                    throw new InvalidOperationException("Expected only 2 terminals on shift register");
                else
                    return Terminals.LastOrDefault();
            }
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="Top"]/*' />
        public int Top
        {
            get
            {
                return TerminalBounds.Top;
            }
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="HistorySize"]/*' />
        public int HistorySize
        {
            get
            {
                // There is one left controller per history element; a register with three left
                // sides reports a history size of 3.
                return LeftControllers.Count;
            }
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="RightInnerTerminal"]/*' />
        public Terminal RightInnerTerminal
        {
            get
            {
                // Same as InnerTerminal, including the exception when there are not exactly two
                // terminals.
                return InnerTerminal;
            }
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="RightOuterTerminal"]/*' />
        public Terminal RightOuterTerminal
        {
            get
            {
                return OuterTerminal;
            }
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="GetLeftInnerTerminal"]/*' />
        public Terminal GetLeftInnerTerminal(int index)
        {
            // index must lie within LeftControllers, and that entry must be a LeftShiftRegister
            // for the cast to yield its terminal.
            return (LeftControllers[index] as LeftShiftRegister).InnerTerminal;
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="GetLeftOuterTerminal"]/*' />
        public Terminal GetLeftOuterTerminal(int index)
        {
            return (LeftControllers[index] as LeftShiftRegister).OuterTerminal;
        }
    }
}
