namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// HorizontalCursorCrosshairModeEditor is used to edit the Cursor::CrosshairMode property.
    /// </summary>
    /// <include file='Help\UIDocumentation.xml' path='UIDocumentation/GraphEditors/Class[@name="HorizontalCursorCrosshairModeEditor"]/docs/*'/>
    internal class HorizontalCursorCrosshairModeEditor : CursorCrosshairModeEditor
    {
        #region Private Constants

        private const float HorizontalCrosshairLength = 6.0F; 

        #endregion

        #region CursorCrosshairModeEditor Overrides

        /// <summary>
        /// Sets properties of a new cursor created to draw the preview.
        /// </summary>
        /// <param name="newCursor">A new cursor instance.</param>
        /// <param name="cursor">The current cursor.</param>
        /// <param name="crosshairMode">The crosshair mode.</param>
        protected override void SetProperties(
            Cursor newCursor,
            Cursor cursor,
            CursorCrosshairMode crosshairMode)
        {
            // The vertical crosshair is always hidden so that the preview isolates the horizontal
            // mode being shown.
            newCursor.VerticalCrosshairMode = CursorCrosshairMode.None;
            // The preview takes the current cursor's color, so each entry looks like the cursor
            // being edited.
            newCursor.Color = cursor.Color;
            switch (crosshairMode)
            {
                case CursorCrosshairMode.None:
                    newCursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
                    break;
                case CursorCrosshairMode.FullLength:
                    newCursor.HorizontalCrosshairMode = CursorCrosshairMode.FullLength;
                    break;
                case CursorCrosshairMode.Custom:
                    newCursor.HorizontalCrosshairMode = CursorCrosshairMode.Custom;
                    // A partial crosshair needs an explicit length to show in the small preview;
                    // the other modes do not use one.
                    newCursor.HorizontalCrosshairLength = HorizontalCrosshairLength;
                    break;
            }
        }

        #endregion
    }
}
