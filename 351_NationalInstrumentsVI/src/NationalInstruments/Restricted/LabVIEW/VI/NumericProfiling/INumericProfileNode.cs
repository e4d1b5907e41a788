using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Used to extend behavior for regular nodes. Present IFF a node is profilable.
    /// </summary>
    public interface INumericProfileNode
    {
        /// <summary>
        /// Used to get the view model for profiling a constant.
        /// </summary>
        /// <param name="terminal">Terminal view model.</param>
        /// <returns>View model.</returns>
        NationalInstruments.Design.ElementViewModel CreateViewModelForTerminal(Terminal terminal);
        /// <summary>
        /// True if node returns a constant.
        /// </summary>
        bool IsConstant { get; }
        /// <summary>
        /// Can be used to get or set the data type of a node.
        /// </summary>
        NationalInstruments.DataTypes.ValriTor DataType { get; set; }
    }
}
