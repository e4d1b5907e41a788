using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The icons of a document's alert banners: information, warning and error (written new from its callers, the
    /// alerts of 341's system diagram, 295 and 307). The icon images are not in the tree: a blank placeholder of
    /// the banner's icon size stands for each.
    /// </summary>
    public static class DocumentAlertIcons
    {
        private const int IconSize = 16;

        /// <summary>Gets the information icon.</summary>
        public static ImageSource Info { get; } = CreatePlaceholder();

        /// <summary>Gets the warning icon.</summary>
        public static ImageSource Warning { get; } = CreatePlaceholder();

        /// <summary>Gets the error icon.</summary>
        public static ImageSource Error { get; } = CreatePlaceholder();

        private static ImageSource CreatePlaceholder()
        {
            var image = BitmapSource.Create(IconSize, IconSize, 96, 96, PixelFormats.Bgra32, null, new byte[IconSize * IconSize * 4], IconSize * 4);
            image.Freeze();
            return image;
        }
    }
}
