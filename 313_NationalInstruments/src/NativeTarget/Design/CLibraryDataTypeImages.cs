/*
 * Renders a small solid-colored swatch that serves as a data type marker image.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.Design
{
    internal static class CLibraryDataTypeImages
    {
        /// <summary>
        /// Lays out an 8-by-20 text block whose background is the given brush, renders it to a
        /// bitmap, and returns that bitmap's image source. Each call makes a new bitmap, so nothing
        /// is cached between calls.
        /// </summary>
        internal static ImageSource GenerateSmallImage(PlatformBrush dataTypeColor)
        {
            TextBlock smallIcon = new TextBlock
            {
                FontSize = 10,
                Text = string.Empty, 
                Foreground = PlatformBrushes.NITrueWhite,
                Background = dataTypeColor,
                UseLayoutRounding = true,
                Padding = new Thickness(0, 0, 0, 0),
                ClipToBounds = false,
                Width = 8,
                Height = 20,
                HorizontalAlignment = HorizontalAlignment.Left
            };
            BitmapRender bitmap = BitmapRender.CreateBitmapRenderFromElement(smallIcon);
            PlatformImage appliedPlatformImage = new PlatformImage(bitmap.Bitmap);
            return appliedPlatformImage.Image;
        }
    }
}
