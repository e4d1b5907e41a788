/*
 * Holds a two-dimensional grid of colors and turns it into bitmaps or monochrome grids. One
 * constructor fills the grid by resizing a WriteableBitmap to the requested width and to a height
 * derived from an aspect ratio. Clone and DrawImage copy cells between grids. ToDesignImage and
 * ToThresholdImage paint a panned window of cells as enlarged 3 by 3 blocks with divider lines
 * every 16 cells, ToPixelGrid maps colors to On/Off through SimpleThreshold, and ToPreviewImage
 * writes one bitmap pixel per cell. Bulk writes into a grid happen inside that grid's Suspend()
 * scope, which is disposed once the copy loop ends.
 */
#region Using directives

using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

#endregion

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Cells live in the base class and are read here either through the indexer or directly
    /// through grid[x, y].
    /// </summary>
    public class ColorPixelGrid : PixelGridBase<Color>
    {
        public ColorPixelGrid(
            int w,
            int h)
            : base(w, h)
        { }

        /// <summary>
        /// The height is w / aspectRatio truncated toward zero; for example, w = 176 and
        /// aspectRatio = 1.375 give 128 rows. The same expression is repeated below because a
        /// constructor initializer cannot share a local with the body.
        /// </summary>
        public ColorPixelGrid(
            WriteableBitmap image,
            int w,
            float aspectRatio)
            : base(w, (int)(w / aspectRatio))
        {
            var h = (int)(w / aspectRatio);
            // The bitmap is resized to exactly w by h, so the scaled bitmap matches the grid and
            // the copy loop below stays inside both.
            var scaledImage = image.Resize(w, h, WriteableBitmapExtensions.Interpolation.Bilinear);
            var scaledPixels = scaledImage.GetPixels();
            {
                using (Suspend())
                {
                    for (var x = 0; x < scaledImage.PixelWidth; x++)
                        for (var y = 0; y < scaledImage.PixelHeight; y++)
                        {
                            // Pixels are row-major, so cell (x, y) is at x + y * PixelWidth, and
                            // each premultiplied 32-bit value is converted back to a Color.
                            this[x, y] = PArgbInt32ToArgb(scaledPixels[x + y * scaledImage.PixelWidth]);
                        }
                }
            }
        }

        /// <summary>
        /// Builds a grid of the same size and copies each cell. Color is a value type, so the new
        /// grid shares no cell values with this one.
        /// </summary>
        public ColorPixelGrid Clone()
        {
            var pg = new ColorPixelGrid(
                Width,
                Height);
            {
                using (
                    pg.Suspend())
                {
                    for (var x = 0;
                         x <
                         Width;
                         x++)
                        for (
                            var y = 0;
                            y <
                            Height;
                            y++)
                            pg[x, y] =
                                this[x, y];
                }
            }
            return pg;
        }

        /// <summary>
        /// Copies pic onto this grid with pic's top-left corner at (offsetX, offsetY), clipped to
        /// both grids. For example, with offsetX = -2, pic.Width = 5 and Width = 10, startX is 0
        /// and stopX is 3, so columns 2 to 4 of pic land in columns 0 to 2.
        /// </summary>
        public void DrawImage(
            ColorPixelGrid pic,
            int offsetX,
            int offsetY)
        {
            using (
                Suspend())
            {
                // A negative offset starts at this grid's edge, which skips the rows or columns of
                // pic that would fall left of it or above it.
                var startX = Math.Max(offsetX, 0);
                var startY = Math.Max(offsetY, 0);
                // Each stop bound is the nearer of this grid's far edge and pic's far edge shifted
                // by the offset.
                var stopX = Math.Min(Width, pic.Width + offsetX);
                var stopY = Math.Min(Height, pic.Height + offsetY);

                for (var x = startX;
                     x < stopX;
                     x++)
                {
                    for (
                        var y = startY;
                        y < stopY;
                        y++)
                    {
                        var newValue = pic[x - offsetX, y - offsetY];
                        this[x, y] = newValue;
                    }
                }
            }
        }

        /// <summary>
        /// Renders a wDestinationGrid by hDestinationGrid window of cells, shifted by startx and
        /// starty, into a bitmap where each cell is a 3 by 3 block followed by one gap pixel. A
        /// WriteableBitmap passed as source is reused and must already have the size returned in
        /// bitmapWidth and bitmapHeight, because every index uses bitmapWidth as the row stride.
        /// </summary>
        public override ImageSource ToDesignImage (
            ImageSource source,
            Color offColor,
            Color borderColor,
            int wDestinationGrid,
            int hDestinationGrid,
            int startx,
            int starty,
            out int bitmapWidth,
            out int bitmapHeight)
        {
            // Each cell takes 4 pixels except the last, which has no trailing gap, so 176 cells
            // give 3 * 176 + 175 = 703 pixels.
            bitmapWidth = (3 * wDestinationGrid) + (wDestinationGrid - 1);
            bitmapHeight = (3 * hDestinationGrid) + (hDestinationGrid - 1);

            var bitmap = source as WriteableBitmap ?? WriteableBitmapPixels.Create(bitmapWidth, bitmapHeight);
            var pixels = bitmap.GetPixels();

            var offPArgb = ArgbToPArgbInt32(offColor);
            var border = ArgbToPArgbInt32(borderColor);

            for (var x = 0; x < wDestinationGrid; x++)
                for (var y = 0; y < hDestinationGrid; y++)
                {
                    Color p;
                    // Subtracting the pan offset maps a destination cell to an image cell. With
                    // startx = 10, image column 0 is drawn at destination column 10, and
                    // destination columns 0 to 9 get offColor.
                    var gridX = x - startx;
                    var gridY = y - starty;
                    // Cells that map past the image's right or bottom edge are painted offColor.
                    if (gridX >= Width ||
                        gridY >= Height)
                    {
                        if ((x < wDestinationGrid) &&
                            (y < hDestinationGrid))
                        {
                            p = offColor;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (gridX < 0 ||
                        gridY < 0)
                    {
                        p = offColor;
                    }
                    else
                    {
                        p = grid[gridX, gridY];
                    }

                    // Draw the 3 x 3 pixel
                    for (var xOffset = 0; xOffset < 3; xOffset++)
                        for (var yOffset = 0; yOffset < 3; yOffset++)
                        {
                            // Cell (x, y) starts at pixel (4x, 4y). The fourth row and column of
                            // each 4-pixel step are not written here; they stay as gap pixels.
                            var intelliWriterX = x * 4 + xOffset;
                            var intelliWriterY = y * 4 + yOffset;
                            var index = intelliWriterX + (intelliWriterY * bitmapWidth);
                            pixels[index] = ArgbToPArgbInt32(p);
                        }
                }

            // Draw vertical grid divider lines
            for (var i = 1; i < wDestinationGrid / 16; i++)
            {
                // Column 16i starts at pixel 64i, so the gap pixel just before it is 64i - 1. With
                // 176 columns, i runs from 1 to 10 and the first line is at pixel 63. The lines
                // only cover gap pixels, so no cell block is overwritten.
                var index = i * 16 * 3 + i * 16 - 1;
                for (var w = 0; w < bitmapHeight; w++)
                {
                    pixels[index + w * bitmapWidth] = border;
                }
            }

            // Draw horizontal grid divider lines
            for (var i = 1; i < hDestinationGrid / 16; i++)
            {
                // Rows use the same formula: with 128 rows, i runs from 1 to 7, giving lines at
                // pixel rows 63, 127 and so on.
                var index = i * 16 * 3 + i * 16 - 1;
                for (var w = 0; w < bitmapWidth; w++)
                {
                    pixels[w + index * bitmapWidth] = border;
                }
            }

            // The whole modified array is written back in one call. The returned bitmap is the
            // reused source when one was passed.
            bitmap.SetPixels(pixels);
            return bitmap;
        }

        /// <summary>
        /// Uses the same layout, panning and divider lines as ToDesignImage. Each image cell is
        /// painted onColor or offColor according to SimpleThreshold instead of its own color, and
        /// cells outside the image are offColor.
        /// </summary>
        public ImageSource ToThresholdImage(
            ImageSource source,
            Color onColor,
            Color offColor,
            Color borderColor,
            int wDestinationGrid,
            int hDestinationGrid,
            int startx,
            int starty,
            float threshold,
            out int bitmapWidth,
            out int bitmapHeight)
        {
            bitmapWidth = (3 * wDestinationGrid) + (wDestinationGrid - 1);
            bitmapHeight = (3 * hDestinationGrid) + (hDestinationGrid - 1);

            var bitmap = source as WriteableBitmap ?? WriteableBitmapPixels.Create(bitmapWidth, bitmapHeight);
            var pixels = bitmap.GetPixels();

            var offPArgb = ArgbToPArgbInt32(offColor);
            var onPArgb = ArgbToPArgbInt32(onColor);
            var border = ArgbToPArgbInt32(borderColor);

            for (var x = 0; x < wDestinationGrid; x++)
                for (var y = 0; y < hDestinationGrid; y++)
                {
                    Color p;
                    var gridX = x - startx;
                    var gridY = y - starty;
                    if (gridX >= Width ||
                        gridY >= Height)
                    {
                        if ((x < wDestinationGrid) &&
                            (y < hDestinationGrid))
                        {
                            p = offColor;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (gridX < 0 ||
                        gridY < 0)
                    {
                        p = offColor;
                    }
                    else
                    {
                        // Dark cells at or under the threshold become onColor and all other cells
                        // become offColor.
                        p = SimpleThreshold(threshold, grid[gridX, gridY]) == PixelState.On ? onColor : offColor;
                        
                    }

                    // Draw the 3 x 3 pixel
                    for (var xOffset = 0; xOffset < 3; xOffset++)
                        for (var yOffset = 0; yOffset < 3; yOffset++)
                        {
                            var intelliWriterX = x * 4 + xOffset;
                            var intelliWriterY = y * 4 + yOffset;
                            var index = intelliWriterX + (intelliWriterY * bitmapWidth);
                            pixels[index] = ArgbToPArgbInt32(p);
                        }
                }

            // Draw vertical grid divider lines
            for (var i = 1; i < wDestinationGrid / 16; i++)
            {
                var index = i * 16 * 3 + i * 16 - 1;
                for (var w = 0; w < bitmapHeight; w++)
                {
                    pixels[index + w * bitmapWidth] = border;
                }
            }

            // Draw horizontal grid divider lines
            for (var i = 1; i < hDestinationGrid / 16; i++)
            {
                // These are the same row positions as in ToDesignImage, 64i - 1.
                var index = i * 16 * 3 + i * 16 - 1;
                for (var w = 0; w < bitmapWidth; w++)
                {
                    pixels[w + index * bitmapWidth] = border;
                }
            }

            bitmap.SetPixels(pixels);
            return bitmap;
        }

        /// <summary>
        /// Produces a new wDest by hDest monochrome grid with the same pan mapping as the
        /// renderers: cells that map outside this grid are Off, and the rest are thresholded. For
        /// example, with startx = -20, destination column 0 reads image column 20.
        /// </summary>
        public PixelGrid ToPixelGrid(float threshold, int wDest, int hDest, int startx, int starty)
        {
            var pg = new PixelGrid(wDest, hDest);
            for (var x = 0; x < wDest; x++)
                for (var y = 0; y < hDest; y++)
                {
                    PixelState p;
                    var gridX = x - startx;
                    var gridY = y - starty;
                    if (gridX >= Width || gridY >= Height)
                    {
                        if ((x < wDest) && (y < hDest))
                        {
                            p = PixelState.Off;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (gridX < 0 || gridY < 0)
                    {
                        p = PixelState.Off;
                    }
                    else
                    {
                        p = SimpleThreshold(threshold, grid[gridX, gridY]);
                    }
                    pg[x, y] = p;
                }
            return pg;
        }

        /// <summary>
        /// Writes one bitmap pixel per cell in row-major order with stride Width. A reused source
        /// bitmap must therefore be Width by Height.
        /// </summary>
        public override ImageSource ToPreviewImage(
            ImageSource source,
            Color onColor,
            Color offColor)
        {
            var bitmap = source as WriteableBitmap ?? WriteableBitmapPixels.Create(Width, Height);
            var pixels = bitmap.GetPixels();

            for (
                var x = 0;
                x < Width;
                x++)
                for (
                    var y = 0;
                    y < Height;
                    y++)
                {
                    var color =
                        grid[x, y];
                    var index =
                        x + y*Width;
                    pixels[index] =
                        ArgbToPArgbInt32(color);
                }

            bitmap.SetPixels(pixels);
            return bitmap;
        }

        /// <summary>
        /// Marks a color On when its squared distance from black is no more than that of a gray
        /// whose channels all equal threshold * 255. For example, threshold 0.5 gives intThreshold
        /// 127 and a limit of 3 * 16129 = 48387. Gray (100, 100, 100) sums to 30000 and is On,
        /// while (200, 200, 200) sums to 120000 and is Off. Alpha is not considered.
        /// </summary>
        private PixelState SimpleThreshold(float threshold, Color input)
        {
            // The cast truncates, so 0.999 gives 254. A threshold of 0 accepts only pure black,
            // and a threshold of 1 accepts every color, since 3 * 255² equals the largest possible
            // sum.
            var intThreshold = (int)(threshold * 255f);
            var intThreshSquared = intThreshold*intThreshold;
            // We scale the distance from black by three to avoid the squareroot operation.
            // That is, checking if the distance from black is less than x amount is the same as checking if dist^2 is less than x^2*3.
            var thresholdScaled = 3 * intThreshSquared;

            // We do not want to calculate distances, we want to calculate distance^2. In order to ensure that the distances squared are not negative, we do not subtract.
            var distancesSquared = input.R * input.R + input.G * input.G + input.B * input.B;
            // The comparison includes equality, so a color exactly at the limit counts as On.
            if (distancesSquared <= thresholdScaled)
            {
                return PixelState.On;
            }
            return PixelState.Off;
        }
    }
}
