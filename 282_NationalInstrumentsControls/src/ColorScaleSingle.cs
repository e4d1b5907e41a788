namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of single precision floating point numbers.
    /// </summary>
    public class ColorScaleSingle : ColorScale<float>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleSingle"/> class.
        /// </summary>
        public ColorScaleSingle()
        : base()
        {
        }
    }
}
