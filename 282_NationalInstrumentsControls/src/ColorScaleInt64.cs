namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of signed 64-bit integral numbers.
    /// </summary>
    public class ColorScaleInt64 : ColorScale<long>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleInt64"/> class.
        /// </summary>
        public ColorScaleInt64()
        : base()
        {
        }
    }
}
