using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Positions a control and its associated indicator.
    /// </summary>
    public interface IControlPositioner
    {
        /// <summary>
        /// Final transformation of control/indicator bounds. 
        /// </summary>
        /// <param name="originalBounds">Calculated bounds using standard methods.</param>
        /// <param name="indicator">True if indicator, false if control.</param>
        SMRect GetControlBounds(SMRect originalBounds, bool indicator);
    }
}
