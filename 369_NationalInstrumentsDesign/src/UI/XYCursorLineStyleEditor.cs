using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Line style editor for cursors.  Derives from LineStyleEditor.
    /// </summary>
    internal class XYCursorLineStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// Gets the LineColor for this object.  Overridden to display the cursor's color in the preview.
        /// </summary>
        protected override Color LineColor
        {
            get
            {
                // Falls back to the base line color when no XYCursor can be resolved from the
                // edited instance.
                Color result = base.LineColor;
                // The cursor's own color replaces the base color only when a cursor is found.
                XYCursor xyCursor = DesignUtility.GetInstanceOfType(this.Instance, typeof(XYCursor)) as XYCursor;
                if (xyCursor != null)
                    result = xyCursor.Color;
                return result;
            }
        }
    }
}
