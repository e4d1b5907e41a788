using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Implements a UI type editor that allows selection from a 
    /// grid arrangement that displays the various picture alignment options.
    /// </summary>
    internal class ImageAlignmentEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// The resource image is scaled to 20 by 20 pixels before drawing, so its original size
        /// does not matter.
        /// </summary>
        private const int BitmapWidth = 20;
        private const int BitmapHeight = 20;

        #region Protected Configuration Points

        /// <summary>
        /// Gets the height of a list item.
        /// </summary>
        protected override int ItemHeight
        {
            get
            {
                // Each 40-pixel item row is taller than the 20-pixel image, which leaves room for
                // the alignment to show visibly.
                return 40;
            }
        }

        /// <summary>
        /// Gets the width of the preview area.
        /// </summary>
        protected override int PreviewWidth
        {
            get
            {
                return 48;
            }
        }

        /// <summary>
        /// Gets the width of the editor.
        /// </summary>
        protected override int EditorWidth
        {
            get
            {
                return 130;
            }
        }

        /// <summary> 
        /// Gets the type converter for this object's <see cref="ImageAlignment"/> type.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(ImageAlignment));
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Draws a single list item in the editor.
        /// </summary>
        /// <param name="graphics">The graphics area to draw on.</param>
        /// <param name="bounds">The bounds of the area to draw inside.</param>
        /// <param name="item">An object representing the item to draw.</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // The item is cast directly, so anything other than an ImageAlignment throws here.
            ImageAlignment alignment = (ImageAlignment)item;
            Assembly thisAssembly = Assembly.GetExecutingAssembly();

            // Both bitmaps are loaded and disposed on every Draw call. The scaled copy is made
            // from the loaded image and then used on its own.
            using (Bitmap bitmap = new Bitmap(thisAssembly.GetManifestResourceStream("NationalInstruments.Design.MStudio.bmp")))
            using (Bitmap bitmap2 = new Bitmap(bitmap, BitmapWidth, BitmapHeight))
            {
                // Every alignment draws the scaled image at its position within the item area.
                switch (alignment)
                {
                    case ImageAlignment.TopLeft:
                        GraphicsInternal.DrawBackgroundImage(new ComponentDrawArgsInternal(graphics, bounds), bitmap2, ImageAlignment.TopLeft);
                        break;
                    case ImageAlignment.TopCenter:
                        GraphicsInternal.DrawBackgroundImage(new ComponentDrawArgsInternal(graphics, bounds), bitmap2, ImageAlignment.TopCenter);
                        break;
                    case ImageAlignment.TopRight:
                        GraphicsInternal.DrawBackgroundImage(new ComponentDrawArgsInternal(graphics, bounds), bitmap2, ImageAlignment.TopRight);
                        break;
                    default:
                        GraphicsInternal.DrawBackgroundImage(new ComponentDrawArgsInternal(graphics, bounds), bitmap2, alignment);
                        break;
                }
            }
        }
        #endregion
    }
}
