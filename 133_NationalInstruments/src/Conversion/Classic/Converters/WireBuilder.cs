using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    ///<summary>
    ///Used to build wires that may have different routing restrictions than exist in LabVIEW Classic.
    ///As an example, LabVIEW Classic allows wires to pass through the middle of terminals. In this 
    ///case the target terminal will have two wires attached to it (the in-going one and the out-going one).
    ///To achieve that in LabVIEW NextGen, the approach at the time will be to build the wire from the
    ///source terminal to the end of the target terminal, then from the target terminal to the end of the
    ///source. It's then up to BD manipulation to actually wire these new wires together, deleting these
    ///temporary nodes along the way. Since the targets and the sources are stored in collections,
    ///it's easy to remove them from the internal collections and dump these pieces together.
    ///</summary>
    public class WireBuilder
    {
        /// <summary>
        /// Every source and sink terminal must belong to this diagram's root diagram or to no
        /// diagram at all.
        /// </summary>
        private readonly BlockDiagram _diagram;
        private readonly List<WireableTerminal> _sinkTerminals = new List<WireableTerminal>();
        private WireableTerminal _sourceTerminal;

        public WireBuilder(BlockDiagram diagram)
        {
            _diagram = diagram;
        }
        
        /// <summary>
        /// Returns true if the terminal is either not a member of any diagram, or is a member of the diagram being transformed
        /// </summary>
        private bool TerminalIsUnderCorrectDiagram(WireableTerminal terminal)
        {
            Diagram myContainingDiagram = null;
            if (terminal.Diagram != null)
            {
                myContainingDiagram = terminal.Diagram.FindRootDiagram();
            }
            // A terminal that is not on any diagram gives null here, which matches only when
            // _diagram is null as well.
            if (myContainingDiagram == _diagram) //NOTE: This will work when diagrams are the same, or when both are null.
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The source terminal of this signal
        /// </summary>
        public WireableTerminal SourceTerminal
        {
            get
            {
                return _sourceTerminal;
            }
            set
            {
                // Setting the source to null is always allowed and clears it.
                if ((value != null) && !TerminalIsUnderCorrectDiagram(value))
                {
                    throw new ArgumentException("Terminal is not on the expected diagram.", "value");
                }
                _sourceTerminal = value;
            }
        }   

        /// <summary>
        /// Add a new sink terminal to the tracker, tracking the relationship
        /// </summary>
        public void AddSinkTerminal(WireableTerminal sinkTerminal)
        {
            // Adding the same sink twice has no effect, and the diagram check is skipped for sinks
            // already in the list.
            if (!_sinkTerminals.Contains(sinkTerminal))
            {
                if (!TerminalIsUnderCorrectDiagram(sinkTerminal))
                {
                    throw new ArgumentException("Terminal is not on the expected diagram.", "sinkTerminal");
                }
                _sinkTerminals.Add(sinkTerminal);
            }
        }

        /// <summary>
        /// Sinks come back in the order they were first added.
        /// </summary>
        public IEnumerable<WireableTerminal> SinkTerminals => _sinkTerminals;
    }
}
