/*
 * Draws a one-pixel outline around the hovered cell's row on top of whatever the base CellAdorner
 * renders, and skips column header cells.
 */
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Use this adorner to decorate a table row after the mouse was over it.
    /// </summary>
    public class RowHoverAdorner : CellAdorner
    {
        public SelectionBackgroundColorMode SelectionBackgroundColorMode { get; set; } = SelectionBackgroundColorMode.Dark;

        private readonly Pen _lightBackgroundPen;
        private readonly Pen _darkBackgroundPen;

        /// <summary>
        /// Both pens are frozen once here, which makes them read-only, so every render reuses them.
        /// </summary>
        public RowHoverAdorner(IScalableConfigurationTable table, System.Windows.UIElement adornedElement) : base(table, adornedElement)
        {
            _lightBackgroundPen = new Pen(PlatformBrushes.NIHighlightBrush, 1);
            _lightBackgroundPen.Freeze();
            _darkBackgroundPen = new Pen(PlatformBrushes.NIWhiteBlueBrush, 1);
            _darkBackgroundPen.Freeze();
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (Cell.IsColumnHeader) return;

            // The white-blue pen is used only in Dark mode on a selected cell; a selected cell in
            // Light mode still gets the highlight pen.
            var pen = SelectionBackgroundColorMode == SelectionBackgroundColorMode.Dark && Cell.IsSelected ? _darkBackgroundPen : _lightBackgroundPen;
            drawingContext.DrawRectangle(null, pen, Cell.RowBounds(false));
        }
    }
}
