/*
 * WaitMs models a wait node with two unsigned 32-bit terminals: a "milliseconds to wait" input and
 * a "millisecond timer value" output. The constructor puts them at positions 0 and 1, and the two
 * getters read them back from those positions. AcceptVisitor hands VI-aware visitors to
 * VisitWaitMs and runs the base visit before or after it, as the visitor's BaseCalling asks. Any
 * other visitor gets only the base visit.
 */
using System;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Wait(ms) node represents a wait node.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ms", Justification="TODO")]
    public class WaitMs : Node
    {
        #region Private constants

        /// <summary>
        /// These names and descriptions are passed to the NodeTerminal constructors; the getters
        /// find the terminals by position, not by these names.
        /// </summary>
        private const string MillisecondsToWaitTerminalName = "msToWait";
        private const string MillisecondsToWaitTerminalDesc = "milliseconds to wait";

        private const string MillisecondTimerValueTerminalName = "msTimerValue";
        private const string MillisecondTimerValueTerminalDesc = "millisecond timer value";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new Wait (ms) node.
        /// </summary>
        public WaitMs()                        
        {
            // Insert at index 0 and then 1 keeps the input first and the output second even if the
            // list already has terminals. GetMillisecondsToWaitTerminal and
            // GetMillisecondTimerValueTerminal depend on that order.
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.UInt32, 
                                                 MillisecondsToWaitTerminalName, MillisecondsToWaitTerminalDesc, 
                                                 PrimitiveGeometries.Input1TerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.UInt32, 
                                                 MillisecondTimerValueTerminalName, MillisecondTimerValueTerminalDesc,
                                                 PrimitiveGeometries.Output1TerminalGeometry));
            
            Width = 28;
            Height = 14;
        }

        #endregion

        #region Public methods
        
        /// <summary>
        /// Gets the terminal that configures the duration to wait
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification="TODO")]
        public Terminal GetMillisecondsToWaitTerminal()
        {
            // Assumes nothing has moved or removed the terminal inserted at index 0 in the
            // constructor.
            return Terminals[0];
        }

        /// <summary>
        /// Gets the terminal that returns the current value of the timer
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification="TODO")]
        public Terminal GetMillisecondTimerValueTerminal()
        {
            return Terminals[1];
        }

        #endregion

        /// <summary>
        /// Method to accept a given element visitor - this method gets called if the visitor is not a IVirtualInstrumentVisitor.
        /// </summary>
        /// <param name="visitor">Element visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;

            if (viVisitor != null)
            {
                // If BaseCalling is neither Pre nor Post, a VI-aware visitor gets only VisitWaitMs
                // and no base visit.
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                viVisitor.VisitWaitMs(this);

                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI-aware never reach VisitWaitMs.
                base.AcceptVisitor(visitor);
            }
        }
    }
}
