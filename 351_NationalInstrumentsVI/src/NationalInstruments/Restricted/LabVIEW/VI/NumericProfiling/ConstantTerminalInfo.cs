using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// What a data set knows of a constant's terminal: the constant node's id, the terminal's name, the data type, whether
    /// the value is complex, and the value itself. Constant terminals record no data while running, so the float-to-fixed
    /// conversion takes their ranges from this value.
    /// </summary>
    public sealed class ConstantTerminalInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantTerminalInfo"/> class.
        /// </summary>
        /// <param name="terminalId">Block diagram id of the constant node.</param>
        /// <param name="terminalName">Name of the constant's terminal.</param>
        /// <param name="dataType">Data type of the constant's value.</param>
        /// <param name="isComplex">Whether the value has real and imaginary parts.</param>
        /// <param name="value">The constant's value.</param>
        public ConstantTerminalInfo(ContentId terminalId, string terminalName, ValriTor dataType, bool isComplex, object value)
        {
            TerminalId = terminalId;
            TerminalName = terminalName;
            DataType = dataType;
            IsComplex = isComplex;
            Value = value;
        }

        /// <summary>
        /// Gets the block diagram id of the constant node.
        /// </summary>
        public ContentId TerminalId { get; }

        /// <summary>
        /// Gets the name of the constant's terminal.
        /// </summary>
        public string TerminalName { get; }

        /// <summary>
        /// Gets the data type of the constant's value.
        /// </summary>
        public ValriTor DataType { get; }

        /// <summary>
        /// Gets a value indicating whether the value has real and imaginary parts.
        /// </summary>
        public bool IsComplex { get; }

        /// <summary>
        /// Gets the constant's value.
        /// </summary>
        public object Value { get; }
    }
}
