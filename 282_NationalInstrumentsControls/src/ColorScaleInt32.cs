namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of signed 32-bit integral numbers.
    /// </summary>
    public class ColorScaleInt32 : ColorScale<int>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleInt32"/> class.
        /// </summary>
        public ColorScaleInt32()
        : base()
        {
        }
    }
}
