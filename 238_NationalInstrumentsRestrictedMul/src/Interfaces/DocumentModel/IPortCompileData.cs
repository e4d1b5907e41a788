#region Using Directives

using NationalInstruments.DataTypes;

#endregion

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// Provides name mapping between the graphical principal value port and the TCL core
    /// configurations data tables is used to calculate our heuristics
    /// </summary>
    public interface IPortCompileData
    {
        /// <summary>
        /// Port's name variant understood by the core generators
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Internal representation used to resolve input and output ports; i.e. DOUT or SOUT
        /// </summary>
        string TerminalIdentifier { get; }

        /// <summary>
        /// The data type of the parameter, if this is a parameter.  If not a parameter, it will be
        /// set to null instead.  After parameter analysis, something like LogBase2 will also be
        /// treated as a parameter type.  Before parameter analysis, this should be used instead
        /// to identify optimization candidates.
        /// </summary>
        ValriTor ParameterType { get; set; }

        /// <summary>
        /// The FIFO Depth parameter applied by the port Min Heuristic
        /// </summary>
        int FifoDepth { get; set; }

        /// <summary>
        /// The FIFO Empty Threshold applied by the port Min Heuristic (assuming this is an output port)
        /// In some cores, when this many elements remain in the FIFO, it raises a signal.  We can sometimes
        /// use this to enable a write to an output port instead of counting the buffer depth ourselves.
        /// </summary>
        int FifoEmptyThreshold { get; set; }
    }
}
