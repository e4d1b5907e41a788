namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of unsigned 8-bit integral numbers.
    /// </summary>
    public class ColorScaleUInt8 : ColorScale<byte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleUInt8"/> class.
        /// </summary>
        public ColorScaleUInt8()
        : base()
        {
        }
    }
}
