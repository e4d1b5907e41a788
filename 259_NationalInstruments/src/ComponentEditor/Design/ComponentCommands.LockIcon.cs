using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The lock glyph of <see cref="ComponentCommands.ComponentLockedIcon"/>: the tree holds no lock image, so this is a
    /// blank 16x16 placeholder image (the command's label still tells the user why the component is locked).
    /// </summary>
    public static partial class ComponentCommands
    {
        private static ImageSource CreateOrangeLockIcon()
        {
            var image = BitmapSource.Create(16, 16, 96, 96, PixelFormats.Bgra32, null, new byte[16 * 16 * 4], 16 * 4);
            image.Freeze();
            return image;
        }
    }
}
