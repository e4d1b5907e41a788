using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Enumeration of the port types a block port can be.
    /// </summary>
    public enum PortType
    {
        /// <summary>
        /// Not set.
        /// </summary>
        None,

        /// <summary>
        /// Input port, data can only flow into this port.
        /// </summary>
        InputPort,

        /// <summary>
        /// Output port, data can only flow out of this port.
        /// </summary>
        OutputPort,

        /// <summary>
        /// Dual output port, data can only flow out of this port, and also out of the paired input port.
        /// </summary>
        DualOutputPort
    }
}
