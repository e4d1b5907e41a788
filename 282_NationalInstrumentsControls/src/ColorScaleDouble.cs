namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of double precision floating point numbers.
    /// </summary>
    public class ColorScaleDouble : ColorScale<double>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleDouble"/> class.
        /// </summary>
        public ColorScaleDouble()
        : base()
        {
        }
    }
}
