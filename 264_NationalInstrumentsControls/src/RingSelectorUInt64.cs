using System;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that allows a user to select one UInt64 value in the form of a ring from a certain range.
    /// </summary>
    /// <remarks>
    /// Ring-type controls wrap around from the end of the range back to the beginning when the user scrolls.
    /// If the user scrolls a RingSelectorUInt64 beyond the minimum or maximum values of the range, it will
    /// set its Value to the value at the opposite end of the range.
    /// </remarks>
    [CLSCompliant(false)]
    public class RingSelectorUInt64 : RingSelector<UInt64>
    {
        /// <summary>
        /// Sets up the default style key.
        /// </summary>
        static RingSelectorUInt64()
        {
            // Makes WPF use the default style keyed by this closed type; ulong is not
            // CLS-compliant, hence the attribute.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RingSelectorUInt64), new FrameworkPropertyMetadata(typeof(RingSelectorUInt64)));
        }
    }
}
