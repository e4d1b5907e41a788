using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// UITypeEditor used to edit the CaptionPosition enumeration. CaptionPositionEditor dervies
    /// from the PreviewDropDownEditor class
    /// and is used whenever the Designer needs a typeEditor for Label Position.
    /// </summary>
    internal class CaptionPositionEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Padding to offset the preview from the outside edge of the dropdown.
        /// </summary>
        private const int Padding = 2;
        /// <summary>
        /// Every drop-down item draws this same sample text; only the caption position differs from
        /// one item to the next.
        /// </summary>
        private const string CaptionText = "Caption";

        private const int VerticalPreviewCaptionHeight = 4;
        private const int HorizontalPreviewCaptionHeight = 4;
        /// <summary>
        /// The sample is drawn in the Windows Forms default font, not the target's own font.
        /// </summary>
        private static readonly Font CaptionFont = System.Windows.Forms.Control.DefaultFont;

        /// <summary>
        /// Gets or sets the dropdown for the editor height
        /// </summary>
        protected override int ItemHeight
        {
            get
            {
                return 55;
            }
        }

        /// <summary>
        /// Gets the preview image width.
        /// </summary>
        protected override int PreviewWidth
        {
            get
            {
                return 65;
            }
        }

        /// <summary>
        /// Gets the width of the editor in the Common Property Grid.
        /// This property does not apply to UITypeEditors that are associated
        /// with smart tag items.
        /// </summary>
        protected override int EditorWidth
        {
            get
            {
                return 130;
            }
        }

        /// <summary>
        /// Gets a TypeConverter for the data.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(CaptionPosition));
            }
        }

        /// <summary>
        /// Handles actually drawing the background of the dropdown.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="bounds"></param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
			// The background color comes from the axis the instance belongs to;
			// ControlCaptionPositionEditor overrides this to use the control's color.
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromAxis(this.Instance));
        }

        /// <summary>
        /// Handles drawing an item.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="bounds"></param>
        /// <param name="item"></param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            Color captionBackColor = Color.Empty;
            Color captionForeColor = Color.Empty;
            // When the instance cannot be resolved to an IControlBase, both colors stay
            // Color.Empty and the caption is still drawn with them.
            IControlBase controlBase = DesignUtility.GetInstanceOfType(Instance, typeof(IControlBase)) as IControlBase;
            if (controlBase != null)
            {
                captionBackColor = controlBase.CaptionBackColor;
                captionForeColor = controlBase.CaptionForeColor;
            }

            // The unboxing cast assumes the drop-down only ever supplies CaptionPosition values.
            CaptionPosition position = (CaptionPosition)item;
            GraphicsUtility.DrawCaption(CaptionText, 
                position,
                graphics,
                CaptionFont,
                captionForeColor,
                captionBackColor,
                ref bounds);
        }

        /// <summary>
        /// Handles drawing an item.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="bounds"></param>
        /// <param name="item"></param>
        protected override void DrawPreview(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, object item)
        {        
            Color captionBackColor = Color.Empty;
            IControlBase controlBase = DesignUtility.GetInstanceOfType(Instance, typeof(IControlBase)) as IControlBase;
            // Unlike Draw, no preview is painted at all when no IControlBase is found.
            if (controlBase != null)
            {
                captionBackColor = controlBase.CaptionBackColor;

                CaptionPosition position = (CaptionPosition)item;

                GraphicsUtility.DrawCaptionPreview(graphics,
                    position, 
                    captionBackColor, 
                    bounds,
                    VerticalPreviewCaptionHeight,
                    HorizontalPreviewCaptionHeight);
            }
        }
    }
}
