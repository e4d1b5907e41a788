/*
 * Sets up the preview cursor for the vertical crosshair mode editor. It copies the color of the
 * cursor being edited, switches the horizontal crosshair off, and gives only the vertical
 * crosshair the mode being previewed.
 */
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class VerticalCursorCrosshairModeEditor : CursorCrosshairModeEditor
    {
        /// <summary>
        /// Used only for the Custom mode, so that a preview has a fixed, short crosshair.
        /// </summary>
        private const float VerticalCrosshairLength = 6f;

        protected override void SetProperties(Cursor newCursor, Cursor cursor, CursorCrosshairMode crosshairMode)
        {
            newCursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
            newCursor.Color = cursor.Color;

            // Any mode other than the three cases here leaves the new cursor's vertical mode as it
            // was.
            switch (crosshairMode)
            {
                case CursorCrosshairMode.None:
                {
                    newCursor.VerticalCrosshairMode = CursorCrosshairMode.None;
                    break;
                }
                case CursorCrosshairMode.FullLength:
                {
                    newCursor.VerticalCrosshairMode = CursorCrosshairMode.FullLength;
                    break;
                }
                case CursorCrosshairMode.Custom:
                {
                    newCursor.VerticalCrosshairMode = CursorCrosshairMode.Custom;
                    newCursor.VerticalCrosshairLength = VerticalCrosshairLength;
                    break;
                }
            }
        }
    }
}
