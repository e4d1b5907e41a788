using System;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that allows a user to select one Int8 value in the form of a ring from a certain range.
    /// </summary>
    /// <remarks>
    /// Ring-type controls wrap around from the end of the range back to the beginning when the user scrolls.
    /// If the user scrolls a RingSelectorInt8 beyond the minimum or maximum values of the range, it will
    /// set its Value to the value at the opposite end of the range.
    /// </remarks>
    [CLSCompliant(false)]
    public class RingSelectorInt8 : RingSelector<SByte>
    {
        /// <summary>
        /// Sets up the default style key.
        /// </summary>
        static RingSelectorInt8()
        {
            // Makes WPF use the default style keyed by this closed type; sbyte is not
            // CLS-compliant, hence the attribute.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RingSelectorInt8), new FrameworkPropertyMetadata(typeof(RingSelectorInt8)));
        }
    }
}
