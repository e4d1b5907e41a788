using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Custom control that displays current execution position
    /// </summary>
    internal class ExecutionPositionGlyph : Control
    {
        static ExecutionPositionGlyph()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExecutionPositionGlyph), new FrameworkPropertyMetadata(typeof(ExecutionPositionGlyph)));
            // A fixed 8 by 8 size gives every glyph the same box whatever its template draws.
            WidthProperty.OverrideMetadata(typeof(ExecutionPositionGlyph), new FrameworkPropertyMetadata(8.0));
            HeightProperty.OverrideMetadata(typeof(ExecutionPositionGlyph), new FrameworkPropertyMetadata(8.0));
            // Draws above nearly every other indicator while staying just under the Int16 maximum.
            Panel.ZIndexProperty.OverrideMetadata(typeof(ExecutionPositionGlyph), new FrameworkPropertyMetadata(Int16.MaxValue - 1));

            // additional offset to match the alignment of the indicator with the character marker
            Canvas.LeftProperty.OverrideMetadata(typeof(ExecutionPositionGlyph), new FrameworkPropertyMetadata(1.0));
        }
    }
}
