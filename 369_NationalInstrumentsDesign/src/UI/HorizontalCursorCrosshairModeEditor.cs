using System.Drawing.Design;
using NationalInstruments.UI;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An editor that displays each horizontal crosshair mode in a drop-down.
    /// </summary>
    internal class HorizontalCursorCrosshairModeEditor : CursorCrosshairModeEditor
    {
        /// <summary>The length of the horizontal crosshair.</summary>
        private const float HorizontalCrosshairLength = 6f;

        /// <summary>
        /// Sets the properties of the cursor.
        /// </summary>
        /// <param name="newCursor">The cursor to modify.</param>
        /// <param name="cursor">The cursor to draw in the preview.</param>
        /// <param name="crosshairMode">The crosshair mode.</param>
        protected override void SetProperties(Cursor newCursor, Cursor cursor, CursorCrosshairMode crosshairMode)
        {
            // Set the vertical cross hair always to none since we don't care about it when
            // choosing the horizontal cross hair mode.
            newCursor.VerticalCrosshairMode = CursorCrosshairMode.None;
            // The preview copies only the color from the edited cursor, so every preview entry
            // matches the cursor being edited.
            newCursor.Color = cursor.Color;
            switch (crosshairMode)
            {
                case CursorCrosshairMode.None:
                    newCursor.HorizontalCrosshairMode = CursorCrosshairMode.None;

                    break;
                case CursorCrosshairMode.FullLength:
                    newCursor.HorizontalCrosshairMode = CursorCrosshairMode.FullLength;
                    break;
                // Only Custom mode uses a crosshair length; here it is fixed at 6 so the short
                // outside marks fit in the preview.
                case CursorCrosshairMode.Custom:
                    newCursor.HorizontalCrosshairMode = CursorCrosshairMode.Custom;
                    newCursor.HorizontalCrosshairLength = HorizontalCrosshairLength;
                    break;
            }
        }
    }
}
