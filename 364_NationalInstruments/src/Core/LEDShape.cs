// Written new: declared nowhere in the tree; 273's type converters (and its MEF cache, 363) name it as
// NationalInstruments.Core.LEDShape, and this part's string table names its values (NationalInstruments_Core_LEDShape_*).
namespace NationalInstruments.Core
{
    /// <summary>
    /// Allows you to define the look of the boolean LED
    /// </summary>
    public enum LEDShape
    {
        /// <summary>
        /// The LED is round
        /// </summary>
        Round,
        /// <summary>
        /// The LED is square
        /// </summary>
        Square
    }
}
