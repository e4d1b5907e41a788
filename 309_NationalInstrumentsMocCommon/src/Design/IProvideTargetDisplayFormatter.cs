using NationalInstruments.DataValues;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// To be implemented by a string literal behavior, which indicates that there is a target with an associated display format
    /// sitting out on the diagram. 
    /// </summary>
    public interface IProvideTargetDisplayFormatter
    {
        /// <summary>
        /// Gets the display formatter for the literal and its path. Implement this on string literals.
        /// </summary>
        NIPathDisplayFormatter DisplayFormatter { get; }
    }
}
