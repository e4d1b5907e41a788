/*
 * Maps three boolean states to a glyph image. The constructor assigns Convert as the converter
 * delegate of the OmniMultiConverter base. Convert returns one of two static bitmaps, which are
 * loaded from the assembly that holds TestPanelLiteralAdorner, or the platform's null image in
 * every other case.
 */
using NationalInstruments.Core;
using NationalInstruments.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace NationalInstruments.Restricted.VI.Design.TestPanel
{
    internal class ModifiedAndAppliableStateToGlyphImageConverter : OmniMultiConverter<bool, bool, bool, ImageSource>
    {
        internal ModifiedAndAppliableStateToGlyphImageConverter()
        {
            Converter = Convert;
        }

        public ImageSource Convert(bool isApplicable, bool isModified, bool isSettable)
        {
            // A glyph appears only when the value is applicable but not settable. For example,
            // (true, true, false) gives the modified glyph, while any call with isSettable true
            // gives the null image, whatever isModified is.
            if (isApplicable && !isSettable)
            {
                if (isModified)
                {
                    return ModifiedNotAppliableGlyph;
                }
                else
                {
                    return NotAppliableGlyph;
                }
            }
            else
            {
                return PlatformImage.NullImage.Image;
            }
        }

        /// <summary>
        /// These static initializers load each image once, the first time the class is initialized,
        /// and every converter instance shares them.
        /// </summary>
        internal static BitmapImage NotAppliableGlyph = ResourceHelpers.LoadBitmapImage(typeof(TestPanelLiteralAdorner).Assembly, "Designer/Resources/TestPanel_NotAppliable_20x20.png");
        internal static BitmapImage ModifiedNotAppliableGlyph = ResourceHelpers.LoadBitmapImage(typeof(TestPanelLiteralAdorner).Assembly, "Designer/Resources/TestPanel_ModifiedNotAppliable_20x20.png");
    }
}
