using System;
using System.Drawing;
using System.ComponentModel;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Drop-down editor for CaptionPosition that previews a sample caption using the edited
    /// control's caption colors.
    /// </summary>
    internal class CaptionPositionEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// The Windows Forms default font is read once and shared by every list item drawn.
        /// </summary>
        private static readonly Font CaptionFont = System.Windows.Forms.Control.DefaultFont;

        private const int Padding = 2;
        private const string CaptionText = "Caption";

        // determines the height of the caption in a preview;
        // this constant is only used for vertical based caption positions
        private const int VerticalPreviewCaptionHeight = 4;

        // determines the height of the caption in a preview;
        // this constant is only used for horizontal based caption positions
        private const int HorizontalPreviewCaptionHeight = 4;

        /// <summary>
        /// Gets an int value for height of item in dropdown editor.
        /// </summary>
        protected override int ItemHeight
        {
            get { return 55; }
        }

        /// <summary>
        /// Gets an int value for width of preview portion of item in dropdown editor.
        /// </summary>
        protected override int PreviewWidth
        {
            get { return 65; }
        }

        /// <summary>
        /// Gets an int value for width of entire editor.
        /// </summary>
        protected override int EditorWidth
        {
            get { return 130; }
        }

        /// <summary>
        /// Gets an TypeConverter object for this editor.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(CaptionPosition)); }
        }

        /// <summary>
        /// Draw background region of combobox
        /// </summary>
        /// <param name="graphics">object to draw with</param>
        /// <param name="bounds">bounds for entire item (not just preview portion)</param>
        protected override void DrawBackground(System.Drawing.Graphics graphics, Rectangle bounds)
        {
            // The item background follows the back color taken from the axis behind Instance, so
            // the preview matches the control.
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromAxis(Instance));
        }
        
        /// <summary>
        /// Draws caption foreColor and backColor to show differences in the list
        /// Not used to just draw a caption value (without back color or fore color), 
        /// see DrawPreview() for that
        /// </summary>
        /// <param name="graphics">Graphics object to draw with</param>
        /// <param name="bounds">Bounds for entire item</param>
        /// <param name="item">Item to draw preview for</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // Empty colors stay in place when Instance does not resolve to an IControlBase,
            // leaving the choice of colors to DrawCaption.
            Color backColor = Color.Empty;
            Color foreColor = Color.Empty;
            IControlBase control = DesignUtility.GetInstanceOfType(Instance, typeof(IControlBase)) as IControlBase;
            if (control != null)
            {
                backColor = control.CaptionBackColor;
                foreColor = control.CaptionForeColor;
            }
            // A direct cast, so an item that is not a CaptionPosition throws instead of being
            // skipped.
            CaptionPosition position = (CaptionPosition)item;
            // bounds is passed by reference, so DrawCaption may change it; it is not used again
            // here.
            GraphicsUtility.DrawCaption(CaptionText, position, graphics, CaptionFont, foreColor, backColor, ref bounds);
        }

        /// <summary>
        /// Uses default caption fore and back color to show preview
        /// </summary>
        /// <param name="graphics">Graphics to draw to</param>
        /// <param name="bounds">Bounds of entire item drawn in editor</param>
        /// <param name="item">Object from dropdown list to draw</param>
        protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
        {
            // Unlike Draw, nothing is drawn at all when no IControlBase is found.
            Color backColor = Color.Empty;
            IControlBase control = DesignUtility.GetInstanceOfType(Instance, typeof(IControlBase)) as IControlBase;
            if (control != null)
            {
                backColor = control.CaptionBackColor;
                CaptionPosition position = (CaptionPosition)item;
                // Both caption heights are 4, so horizontal and vertical positions draw a caption
                // strip of the same thickness.
                GraphicsUtility.DrawCaptionPreview(graphics, position, backColor, bounds, HorizontalPreviewCaptionHeight, VerticalPreviewCaptionHeight);
            }
        }
    }
}
