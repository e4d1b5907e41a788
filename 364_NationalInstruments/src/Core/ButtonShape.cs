// Written new: declared nowhere in the tree; 273's type converters (and its MEF cache, 363) name it as
// NationalInstruments.Core.ButtonShape, and this part's string table names its values (NationalInstruments_Core_ButtonShape_*).
namespace NationalInstruments.Core
{
    /// <summary>
    /// Allows you to define the look of the boolean button
    /// </summary>
    public enum ButtonShape
    {
        /// <summary>
        /// The button is square
        /// </summary>
        Square,
        /// <summary>
        /// The button is round
        /// </summary>
        Round,
        /// <summary>
        /// The button is an arrow
        /// </summary>
        Arrow,

        // 362's boolean button model names the plain (square) button so.
        Standard = Square
    }
}
