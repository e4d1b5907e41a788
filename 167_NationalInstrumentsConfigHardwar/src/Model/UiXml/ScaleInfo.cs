using System;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Encapsulates the method of scaling (change u from one range to another) a value
    /// </summary>
    internal abstract class ScaleInfo
    {
        /// <summary>
        /// Scale the value provided by various means
        /// </summary>
        /// <param name="value">The value to scale</param>
        /// <returns>A scaled version of the value</returns>
        public abstract object ScaleValue(object value);
    }

    /// <summary>
    /// Encapsulates a linear transform (value*Slope + Offset) that scales values
    /// </summary>
    internal class LinearScale : ScaleInfo
    {
        /// <summary>
        /// Gets or sets the slope of the line represented by this scale
        /// </summary>
        public double Slope { get; set; }

        /// <summary>
        /// Gets or sets the offset of the line represented by this scale
        /// </summary>
        public double Offset { get; set; }

        /// <summary>
        /// Scales an (assumed) numeric value by applying Slope*Value + Offset.
        /// If the value cannot be cast to a number, it is returned unchanged.
        /// </summary>
        /// <param name="value">An object that can be converted to a double precision floating point number</param>
        /// <returns>The scaled value</returns>
        public override object ScaleValue(object value)
        {
            try
            {
                // With Slope 2 and Offset 1, a value of 3 gives 7.0. The result is always a boxed
                // double, even for integer input. A null value converts to 0, so it scales to
                // Offset.
                double v = Slope * Convert.ToDouble(value) + Offset;
                return v;
            }
            catch (InvalidCastException)
            {
            }

            // Reached only when the value has no conversion to double.
            return value;
        }
    }
}
