using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Applies a linear function to scale linears
    /// </summary>
    internal class LinearScale : ScaleInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearScale"/> class.
        /// </summary>
        public LinearScale()
        {
        }

        /// <summary>
        /// Gets or sets the slope.
        /// </summary>
        /// <value>The slope.</value>
        public double Slope { get; set; }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        public double Offset { get; set; }

        /// <summary>
        /// Scales the value according to y = mx + b where m is the slope and b is the offset.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Leaves value unchanged if the value is not a number. Otherwise, scales according to the linear formula.</returns>
        public override object ScaleValue(object value)
        {
            try
            {
                // y = Slope * x + Offset, so slope 2 and offset 1 turn 3 into 7.0. The result is
                // always a double.
                double multVal = Slope * Convert.ToDouble(value) + Offset;
                return multVal;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException)
            {
                //This is a legal way to try to cast in c# so we just won't cast if it doesn't work
            }
            // Values that cannot be read as a number come back unchanged. A null value reads as 0
            // and scales to Offset.
            return value;
        }
    }
}
