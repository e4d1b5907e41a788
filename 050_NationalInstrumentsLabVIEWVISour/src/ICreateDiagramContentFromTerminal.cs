using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Interface to provide more fine-grain control than ConPanel-configured terminals when converting a terminal to
    /// a method call parameter
    /// </summary>
    public interface ICreateDiagramContentFromTerminal
    {
        /// <summary>
        /// Converts a configurable terminal into an standalone DataAccessor that can be used in the block diagram
        /// </summary>
        /// <param name="terminal">The terminal to convert into a standalone data accessor</param>
        /// <param name="input">True if the terminal is an input, false otherwise</param>
        /// <returns>The newly created Data Accessor</returns>
        DataAccessor CreateDataAccessorFromTerminal(WireableTerminal terminal, bool input);
    }
}
