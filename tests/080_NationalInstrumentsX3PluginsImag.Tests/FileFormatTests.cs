using System;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Xunit;

namespace NationalInstruments.X3.Plugins.ImageEditor.Tests
{
    /// <summary>
    /// The files a drawing becomes: the 24-bit bitmap the editor hands the project, and the robot graphics file (one
    /// bit a pixel) made from it and read back.
    /// </summary>
    public class FileFormatTests
    {
        // A 10 x 2 drawing: the top row has its first and last cells on, the bottom row its second.
        private static byte[] Bitmap()
        {
            var grid = new PixelGrid(10, 2);
            grid[0, 0] = PixelState.On;
            grid[9, 0] = PixelState.On;
            grid[1, 1] = PixelState.On;
            return new BitmapEncoder((WriteableBitmap)grid.ToPreviewImage(null, Colors.Black, Colors.White)).GetBitmapData();
        }

        [Fact]
        public void ABitmapHasItsHeadersThenBottomUpRowsOfBlueGreenRedPaddedToFourBytes()
        {
            var bmp = Bitmap();
            Assert.Equal(118, bmp.Length);
            Assert.Equal(118, BitConverter.ToInt32(bmp, 2));
            Assert.Equal(54, BitConverter.ToInt32(bmp, 10));
            Assert.Equal(40, BitConverter.ToInt32(bmp, 14));
            Assert.Equal(10, BitConverter.ToInt32(bmp, 18));
            Assert.Equal(2, BitConverter.ToInt32(bmp, 22));
            Assert.Equal(64, BitConverter.ToInt32(bmp, 34));
            Assert.Equal(2835, BitConverter.ToInt32(bmp, 38));

            // The first row stored is the bottom one: white, black, then white, and two bytes of padding.
            Assert.Equal(new byte[] { 255, 255, 255, 0, 0, 0, 255, 255, 255 }, bmp.Skip(54).Take(9));
            Assert.Equal(new byte[] { 0, 0 }, bmp.Skip(54 + 30).Take(2));
            Assert.Equal(new byte[] { 0, 0, 0, 255, 255, 255 }, bmp.Skip(54 + 32).Take(6));

            var grey = new PixelGrid(1, 1);
            var pixel = new BitmapEncoder((WriteableBitmap)grey.ToPreviewImage(null, Colors.Black, Color.FromArgb(0xFF, 0x10, 0x20, 0x30))).GetBitmapData();
            Assert.Equal(new byte[] { 0x30, 0x20, 0x10 }, pixel.Skip(54).Take(3));
        }

        [Fact]
        public void ARobotGraphicIsWidthHeightAndATopDownBitARowPaddedToWholeBytesForEachBlackPixel()
        {
            var rgf = RgfConverter.ToRgf(Bitmap());
            Assert.Equal(new byte[] { 10, 2, 0x01, 0x02, 0x02, 0x00 }, rgf);

            var image = RgfConverter.ToBitmap(rgf);
            Assert.Equal(10, image.PixelWidth);
            Assert.Equal(2, image.PixelHeight);
            var pixels = new int[20];
            image.CopyPixels(pixels, 40, 0);
            var black = PixelGridBase<Color>.ArgbToPArgbInt32(Colors.Black);
            Assert.Equal(new[] { 0, 9, 11 }, Enumerable.Range(0, 20).Where(i => pixels[i] == black));
            Assert.All(pixels.Where(p => p != black), p => Assert.Equal(PixelGridBase<Color>.ArgbToPArgbInt32(Colors.White), p));

            // Only pure black counts: a near black pixel is white in the graphic.
            var grid = new PixelGrid(1, 1);
            var nearBlack = new BitmapEncoder((WriteableBitmap)grid.ToPreviewImage(null, Colors.Black, Color.FromArgb(0xFF, 0, 0, 1))).GetBitmapData();
            Assert.Equal(new byte[] { 1, 1, 0 }, RgfConverter.ToRgf(nearBlack));
        }

        [Fact]
        public void DataThatIsNoBitmapIsTakenAsARobotGraphicAlready()
        {
            var rgf = new byte[] { 8, 1, 0xA5 };
            Assert.Same(rgf, RgfConverter.ToRgf(rgf));
        }
    }
}
