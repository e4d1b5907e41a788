using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// ImageAlignmentEditor is used to edit the IDisplayBuffer::ImageAlignment property.
    /// </summary>
    /// <include file='Help\UIDocumentation.xml' path='UIDocumentation/ControlDesignerEditors/Class[@name="ImageAlignmentEditor"]/docs/*'/>
    internal class ImageAlignmentEditor : PreviewDropDownEditor
    {
        #region Private Constants

        /// <summary>
        /// The logo is scaled to 20x20 so that tiling shows several copies in the preview cell.
        /// </summary>
        private const int BitmapWidth = 20;
        private const int BitmapHeight = 20;

        /// <summary>
        /// Each list row is 40 pixels high, and its preview area is 48 pixels wide inside a
        /// 130-pixel-wide drop-down.
        /// </summary>
        private const int ItemHeightConstant = 40;
        private const int PreviewWidthConstant = 48;
        private const int EditorWidthConstant = 130;

        #endregion

        #region Protected PreviewDropDownEditor Properties

        /// <summary>
        /// Gets the <see cref="TypeConverter"/> for the <see cref="ImageAlignment"/>.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(ImageAlignment));
            }
        }

        #endregion

        #region Protected ListBoxPreviewRegisteringEditor Properties

        /// <summary>
        /// Gets the default item height for regular items.
        /// </summary>	
        protected override int ItemHeight
        {
            get { return ItemHeightConstant; }
        }

        /// <summary>
        /// Gets the default preview width for the preview area.
        /// </summary>
        protected override int PreviewWidth
        {
            get { return PreviewWidthConstant; }
        }

        /// <summary>
        /// Gets the default width of the editor.
        /// </summary>
        protected override int EditorWidth
        {
            get { return EditorWidthConstant; }
        }

        #endregion

        #region Protected PreviewDropDownEditor Methods

        /// <summary>
        /// Draws the preview based on the item that is passed in.
        /// </summary>
        /// <param name="graphics">Graphics used to draw the content.</param>
        /// <param name="bounds">Rectangle representing the bounds of the preview area.</param>
        /// <param name="item">Item representing an ImageAlignment.</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // The item must be an ImageAlignment value; the unboxing cast throws for any other
            // type.
            ImageAlignment imageAlignment = (ImageAlignment)item;
            // A fresh bitmap is created for each draw and disposed afterwards, so the shared
            // resource image is never altered.
            using (Image nImage = new Bitmap(UIDesignConfig.Resources.MStudioLogo, BitmapWidth, BitmapHeight))
            {
                // Each case passes its own alignment through unchanged; any value not listed
                // leaves the preview blank.
                switch (imageAlignment)
                {
                    case ImageAlignment.Tile:
                        GraphicsInternal.DrawBackgroundImage(
                            new ComponentDrawArgsInternal(graphics, bounds),
                            nImage,
                            ImageAlignment.Tile);
                        break;
                    case ImageAlignment.Position:
                        GraphicsInternal.DrawBackgroundImage(
                            new ComponentDrawArgsInternal(graphics, bounds),
                            nImage,
                            ImageAlignment.Position);
                        break;
                    case ImageAlignment.Stretch:
                        GraphicsInternal.DrawBackgroundImage(
                            new ComponentDrawArgsInternal(graphics, bounds),
                            nImage,
                            ImageAlignment.Stretch);
                        break;
                }
            }           
        }

        #endregion
    }
}
