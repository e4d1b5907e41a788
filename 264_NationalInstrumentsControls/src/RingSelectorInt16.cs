using System;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that allows a user to select one Int16 value in the form of a ring from a certain range.
    /// </summary>
    /// <remarks>
    /// Ring-type controls wrap around from the end of the range back to the beginning when the user scrolls.
    /// If the user scrolls a RingSelectorInt16 beyond the minimum or maximum values of the range, it will
    /// set its Value to the value at the opposite end of the range.
    /// </remarks>
    public class RingSelectorInt16 : RingSelector<Int16>
    {
        /// <summary>
        /// Sets up the default style key.
        /// </summary>
        static RingSelectorInt16()
        {
            // Makes WPF use the default style keyed by this closed type; the generic base
            // registers no style key of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RingSelectorInt16), new FrameworkPropertyMetadata(typeof(RingSelectorInt16)));
        }
    }
}
