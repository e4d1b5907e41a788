using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Interface for Numeric Profile Node
    /// </summary>
    public interface INumericProfileNode
    {
        /// <summary>
        /// Create an element view model for a terminal that is not constant
        /// </summary>
        /// <param name="terminal">the terminal</param>
        /// <returns>returns the view model for the symbol</returns>
        ElementViewModel CreateViewModelForTerminal(Terminal terminal);

        /// <summary>
        /// True if the node is a constant, false otherwise
        /// </summary>
        bool IsConstant { get; }

        /// <summary>
        /// Data type of the numeric node
        /// </summary>
        ValriTor DataType { get; set; }
    }
}
