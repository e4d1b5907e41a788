using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that allows a user to select one single value in the form of a ring from a certain range.
    /// </summary>
    /// <remarks>
    /// Ring-type controls wrap around from the end of the range back to the beginning when the user scrolls.
    /// If the user scrolls a RingSelectorSingle beyond the minimum or maximum values of the range, it will
    /// set its Value to the value at the opposite end of the range.
    /// </remarks>
    public class RingSelectorSingle : RingSelector<float>
    {
        /// <summary>
        /// Sets up the default style key.
        /// </summary>
        static RingSelectorSingle()
        {
            // Makes WPF use the default style keyed by this closed type; the generic base
            // registers no style key of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RingSelectorSingle), new FrameworkPropertyMetadata(typeof(RingSelectorSingle)));
        }
    }
}
