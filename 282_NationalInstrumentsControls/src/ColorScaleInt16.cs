namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of signed 16-bit integral numbers.
    /// </summary>
    public class ColorScaleInt16 : ColorScale<short>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleInt16"/> class.
        /// </summary>
        public ColorScaleInt16()
        : base()
        {
        }
    }
}
