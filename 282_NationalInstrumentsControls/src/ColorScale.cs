using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a map that applies colors to heat map values based on a linear function.
    /// </summary>
    /// <remarks>
    /// A linear function is defined by two ranges: one range of values that includes the heat map's
    /// input domain and one range of colors that is mapped onto the values.
    /// Colors within the minimum value and maximum value are a linear translation from the initial
    /// min/max value range. Colors specified as out-of-range are colors that will be applied if the
    /// value is below or above the min/max value.
    /// </remarks>
    [Obsolete("ColorScale is obsolete. Use ColorScaleDouble.")]
    public sealed class ColorScale : ColorScaleDouble
    {
    }
}
