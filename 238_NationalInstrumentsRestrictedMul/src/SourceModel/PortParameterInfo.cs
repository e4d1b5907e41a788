/*
 * Holds the compile data for one diagram port: the parameter's name and data type, read from the
 * port at construction, plus its terminal identifier and FIFO settings.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Compile data of a single diagram port.
    /// </summary>
    public class PortParameterInfo : IPortCompileData
    {
        public PortParameterInfo(IPortBase port, string terminalIdentifier)
        {
            // The port must be an IDiagramParameter and its terminal a Terminal; otherwise these
            // casts throw InvalidCastException.
            Name = ((IDiagramParameter)port).Name;
            ParameterType = ((Terminal)port.Terminal).DataType;
            TerminalIdentifier = terminalIdentifier;
        }

        public string Name { get; }

        public string TerminalIdentifier { get; }

        public ValriTor ParameterType { get; set; }

        /// <summary>
        /// FifoDepth and FifoEmptyThreshold are not set by the constructor and stay 0 until
        /// assigned.
        /// </summary>
        public int FifoDepth { get; set; }

        public int FifoEmptyThreshold { get; set; }
    }
}
