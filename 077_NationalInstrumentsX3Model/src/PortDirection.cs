using System.ComponentModel.Composition;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// The direction on the port.
    /// </summary>
    public enum PortDirection
    {
        /// <summary>
        /// Defines an input port.
        /// </summary>
        Input,

        /// <summary>
        /// Defines an output port.
        /// </summary>
        Output
    }
}
