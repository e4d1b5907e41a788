using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An interface that provides access to a function's fixed point operation information.
    /// Calls that contain type information can provide a function's fixed point operation information
    /// to make it easier to calculate output fixed point types.
    /// Functions implement the fixed point math rules according to the <see cref="ConfigurableTerminalOperatorClass"/>.
    /// </summary>
    public interface IFixedPointOperationInformation
    {
        /// <summary>
        /// Indicates that function's operator class.
        /// </summary>
        ConfigurableTerminalOperatorClass OperatorClass { get; }

        /// <summary>
        /// Indicates if the function implementing fixed point types supports configurable terminals (Ex: Add and Subtract)
        /// </summary>
        bool IsConfigurable { get; }
    }
}
