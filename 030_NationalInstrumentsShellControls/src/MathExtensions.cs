/*
 * Extension method that clamps a double into the range min to max. For example, 5.0.Pin(0, 3)
 * gives 3 and -1.0.Pin(0, 3) gives 0.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.ShellControls
{
    /// <summary>MathExtensions</summary>
    public static class MathExtensions
    {
        /// <summary>MathExtensions</summary>
        public static double Pin(this double proposed, double min, double max)
        {
            // A NaN input fails both comparisons and is returned unchanged.
            if (proposed < min) return min;
            if (proposed > max) return max;
            return proposed;
        }
    }
}
