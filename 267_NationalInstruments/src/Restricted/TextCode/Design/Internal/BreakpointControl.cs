using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Control with breakpoint geometry
    /// </summary>
    internal class BreakpointControl : Control
    {
        static BreakpointControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BreakpointControl), new FrameworkPropertyMetadata(typeof(BreakpointControl)));
            // The same 8 by 8 size as the execution glyph, so both fit one indicator slot.
            WidthProperty.OverrideMetadata(typeof(BreakpointControl), new FrameworkPropertyMetadata(8.0));
            HeightProperty.OverrideMetadata(typeof(BreakpointControl), new FrameworkPropertyMetadata(8.0));

            // additional offset to match the alignment of the indicator with the character marker
            Canvas.LeftProperty.OverrideMetadata(typeof(BreakpointControl), new FrameworkPropertyMetadata(1.0));
        }
    }
}
