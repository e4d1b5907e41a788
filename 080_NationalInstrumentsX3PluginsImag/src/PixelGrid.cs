using System;
using System.Text;
#if SILVERLIGHT
using System.Windows.Media;
using System.Windows.Media.Imaging;
#else //WPF
using System.Windows.Media;
using System.Windows.Media.Imaging;
#endif

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// This class represents a grid for drawings (used for both main and preview grids)
    /// and provides pictures in different formats
    /// </summary>
    public class PixelGrid : PixelGridBase<PixelState>
    {
        public PixelGrid(int w, int h)
            : base(w, h)
        {
        }

        public PixelGrid Clone()
        {
            var newGrid = new PixelGrid(Width, Height);
            using (newGrid.Suspend())
            {
                for (int i = 0; i < Width; i++)
                {
                    for (int j = 0; j < Height; j++)
                    {
                        newGrid[i, j] = this[i, j];
                    }
                }
            }
            return newGrid;
        }

        /// <summary>
        /// Fills empty ares of one PixelGrid (this one) with non-empty areas of another one
        /// </summary>
        /// <param name="other">PixelGrid to read from</param>
        public void Union(PixelGrid other)
        {
            if (Width != other.Width || Height != other.Height)
                throw new ArgumentOutOfRangeException("PixelGrids must have same Width and Height to use Union");
            using (Suspend())
            {
                for (int x = 0; x < Width; x++)
                {
                    for (int y = 0; y < Height; y++)
                    {
                        if (other[x, y] == PixelState.On)
                            this[x, y] = other[x, y];
                    }
                }
            }
        }

        /// <summary>
        /// Changes 'On' pixels which become 'Off', and vice versa
        /// </summary>
        public void InvertColors()
        {
            using (Suspend())
            {
                for (int x = 0; x < Width; x++)
                {
                    for (int y = 0; y < Height; y++)
                    {
                        if (this[x, y] == PixelState.On)
                        {
                            this[x, y] = PixelState.Off;
                        }
                        else if (this[x, y] == PixelState.Off)
                        {
                            this[x, y] = PixelState.On;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies part of a grid into another grid with specified offset
        /// </summary>
        /// <param name="pic">PixelGrid to copy from</param>
        /// <param name="offsetX">delta of X coordinate</param>
        /// <param name="offsetY">delta of Y coordinate</param>
        public void DrawImage(PixelGrid pic, int offsetX, int offsetY)
        {
            using (Suspend())
            {
                var i0 = Math.Max(offsetX, 0);
                var j0 = Math.Max(offsetY, 0);
                var i1 = Math.Min(Width, pic.Width + offsetX);
                var j1 = Math.Min(Height, pic.Height + offsetY);
                for (int i = i0; i < i1; i++)
                {
                    for (int j = j0; j < j1; j++)
                    {
                        PixelState state = pic[i - offsetX, j - offsetY];
                        if (state != PixelState.Transparent)
                        {
                            this[i, j] = state;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method takes a grid and then convert it point-by-point into a picture in bitmap format
        /// to be passed to the main editor window.
        /// </summary>
        /// <param name="source">image source. If  given, it would draw an image into this image source
        /// instead of drawing a new image</param>
        /// <param name="onColor">color of "On" pixel</param>
        /// <param name="offColor">color of "Off" pixel</param>
        /// <param name="borderColor">grid lines color</param>
        /// <param name="bitmapWidth">out parameter to get width of the generated image in pixels</param>
        /// <param name="bitmapHeight">out parameter to get height of the generated image in pixels</param>
        /// <returns></returns>
        public override ImageSource ToDesignImage(ImageSource source, Color onColor, Color offColor, Color borderColor,
                                                  out int bitmapWidth, out int bitmapHeight)
        {
            // 3 pixels of image correspond to one point of the grid, 1 pixel is added for borders drawing between grid points
            bitmapWidth = 3*Width + (Width - 1);
            bitmapHeight = 3*Height + (Height - 1);

            // Create a new bitmap only if we don't already have one; borders are drawn into new bitmaps only
            bool isNewBitmap = false;
            WriteableBitmap editImage = source as WriteableBitmap;
            if (editImage == null)
            {
                editImage = WriteableBitmapPixels.Create(bitmapWidth, bitmapHeight);
                isNewBitmap = true;
            }
            var pixels = editImage.GetPixels();

            // Convert colors to PARGB
            int pOnColor = ArgbToPArgbInt32(onColor);
            int pOffColor = ArgbToPArgbInt32(offColor);
            int pBorderColor = ArgbToPArgbInt32(borderColor);

            for (int x = 0; x < Width; x++)
            {
                for (int y = 0; y < Height; y++)
                {
                    // Get the state color
                    PixelState state = grid[x, y];
                    if (state != PixelState.Transparent) // if state == PixelState.Transparent, we just don't draw anything
                    {
                        for (int dx = 0; dx < 3; dx++)
                        {
                            for (int dy = 0; dy < 3; dy++)
                            {
                                int pixelX = ((x*4) + dx);
                                int pixelY = ((y*4) + dy);
                                int index = pixelX + (pixelY*bitmapWidth);
                                pixels[index] = state == PixelState.On ? pOnColor : pOffColor;
                            }
                        }
                    }
                }
            }

            editImage.SetPixels(pixels);
            if (!isNewBitmap)
            {
                return editImage;
            }

            // Draw borders. We have a 3x3 squares for on/off colors 
            // and line of pixels for border color after each 3x3 square.
            for (int x = 1; x < (Width/16); x++) // once per 16 columns
            {
                int pixelX = x*16*3 + x*16 - 1;

                for (int y = 0; y < bitmapHeight; y++)
                {
                    pixels[pixelX + (y*bitmapWidth)] = pBorderColor;
                }
            }
            for (int y = 1; y < (Height/16); y++) // once per 16 rows
            {
                int pixelY = y*16*3 + y*16 - 1;

                for (int x = 0; x < bitmapWidth; x++)
                {
                    pixels[x + (pixelY*bitmapWidth)] = pBorderColor;
                }
            }
            editImage.SetPixels(pixels);
            return editImage;
        }

        /// <summary>
        /// This method takes a grid and then convert it point-by-point into a picture in bitmap format
        /// to be shown at small toolbar for brushes
        /// </summary>
        /// <param name="source">image source. If  given, it would draw an image into this image source
        /// instead of drawing a new image</param>
        /// <param name="onColor">color of "On" pixel</param>
        /// <param name="offColor">color of "Off" pixel</param>
        /// <returns>Image, an image source with generated data</returns>
        public override ImageSource ToPreviewImage(ImageSource source, Color onColor, Color offColor)
        {
            // 1 communal point of the grid = 1 pixel of image
            var editImage = source as WriteableBitmap ?? WriteableBitmapPixels.Create(Width, Height);
            var pixels = editImage.GetPixels();

            // Convert colors to PARGB
            int pOnColor = ArgbToPArgbInt32(onColor);
            int pOffColor = ArgbToPArgbInt32(offColor);

            for (int x = 0; x < Width; x++)
            {
                for (int y = 0; y < Height; y++)
                {
                    // Get the state color
                    PixelState state = grid[x, y];

                    if (state != PixelState.Transparent) // if state == PixelState.Transparent, we just don't draw anything
                    {
                        int indexPixel = ((x*1) + 0) + (((y*1) + 0)*Width);

                        pixels[indexPixel] = state == PixelState.On ? pOnColor : pOffColor;
                    }
                }
            }
            editImage.SetPixels(pixels);
            return editImage;
        }

        /// <summary>
        /// Converts grid into string
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            for (var y = 0; y < Height; y++)
            {
                if (y > 0) sb.Append('\n');

                for (var x = 0; x < Width; x++)
                {
                    sb.Append((char) ((int) this[x, y] + (int) '0'));
                }
            }
            return sb.ToString();
        }
    }
}
