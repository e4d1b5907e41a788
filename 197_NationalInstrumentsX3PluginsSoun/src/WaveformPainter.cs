using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.Windows.Threading;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    public static class WaveformPainter
    {
        /// <summary>
        /// Packed ARGB pixels are compared against background to decide which pixels belong to the
        /// waveform.
        /// </summary>
        const int background = unchecked((int)0xFF000000);
        const int selected = unchecked((int)0xFF007316);
        const int unselected = unchecked((int)0xFF737373);
        static Color GradientStart = Color.FromArgb(255, 255, 255, 255);
        static Color GradientEnd = Color.FromArgb(255, 255, 0, 0);
       
        static Color[] colorLUT = null;

        /// <summary>
        /// The color table is read from the resource image when the painter is first used.
        /// </summary>
        static WaveformPainter()
        {
            string asmName = typeof(SoundEditor).Assembly.FullName.Split(',')[0];
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.CreateOptions = BitmapCreateOptions.None;
            bi.UriSource = new Uri(String.Format("/{0};component/Resources/colorTex.png", asmName), UriKind.Relative);
            bi.EndInit();
            // WPF opens a resource image at once and reports no opening.
            img_ImageOpened(bi, null);
        }

        private static void img_ImageOpened(object sender, RoutedEventArgs e)
        {
            WriteableBitmap bm = new WriteableBitmap((BitmapSource)sender);
            colorLUT = new Color[bm.PixelWidth];
            for (int x = 0; x < bm.PixelWidth; x++)
            {
                colorLUT[x] = ConvertFromPremultipliedAlpha(bm.Pixels[x]);
            }
        }

        /// <summary>
        /// Renders a waveform to a image. Highlights selected section.
        /// </summary>
        /// <param name="image">Image to paint.</param>
        /// <param name="buffer">Buffer to draw.</param>
        /// <param name="start">Start of buffer to render, in samples.</param>
        /// <param name="end">End of buffer to render, in samples.</param>
        /// <param name="selectionStart">Start of the selection, as a fraction in [0.0,1.0], relative to the buffer.</param>
        /// <param name="selectionEnd">End of the selection, as a fraction in [0.0,1.0], relative to the buffer.</param>
        public static void DrawWaveform(this WriteableBitmap image,
            RangeFinder buffer, int start, int end, double selectionStart, double selectionEnd)
        {
            //extract the rendered sample range from the buffer
            long p0;
            // Number of samples in the rendered range; each column covers about p0 / width
            // samples.
            p0 = end - start;

            int width = image.PixelWidth;
            int height = image.PixelHeight;

            // with min-max representation, we can't even tell what sample we're setting.
            // the usual solution is to draw lines between each endpoint...
            int prevMax = height, prevMin = 0, prevEnd = 65536;
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                    image.Pixels[i + j * width] = background;

                long realstart = i * p0 / width + start;
                // Each column covers at least one sample even when there are fewer samples than
                // pixels.
                long realend = Math.Max(((i + 1) * p0 / width + start) - 1, realstart);
                MinMax minmax = buffer.GetMinMax((int)realstart, (int)realend);
                int min = 0;
                int max = 0;
                min = (int)minmax.Min * height / prevEnd;
                max = (int)minmax.Max * height / prevEnd;
                // Each column is stretched to reach the previous column's range so adjacent
                // columns join without gaps.
                min = Math.Min(prevMax, min);
                max = Math.Max(prevMin, max);
                prevMax = max;
                prevMin = min;
                if (min > 0)
                    min--;
                // Half the column height; forced to at least 1 so the divisions below never divide
                // by zero.
                int range = (max - min) / 2;
                if (range == 0)
                    range++;
                for (int j = min; j <= max; j++)
                {
                    int color;
                    float fraction, fIndex;
                    if (j < min + range)
                    {
                        fraction = (float)(j - min) / (float)range;
                        // The color index moves from the ends of the column toward the middle, and
                        // the middle row uses index 0.
                        fIndex = (1.0f - fraction) * colorLUT.Length;
                    }
                    else if (j > min + range)
                    {
                        fraction = (float)(max - j) / (float)range;
                        fIndex = (1.0f - fraction) * colorLUT.Length;
                    }
                    else
                    {
                        fIndex = 0;
                    }
                    Color bColor = colorLUT[(int)Math.Min(Math.Floor(fIndex), colorLUT.Length - 1)];
                    color = ConvertToPremultipliedAlpha(bColor);
                    image.Pixels[i + j * width] = color;
                }
            }
        }

        /// <summary>
        /// Changes the colors of a pre-drawn waveform
        /// </summary>
        /// <param name="image">Pre-drawn waveform image</param>
        /// <param name="selectionStart">Start of the selection, as a fraction in [0.0,1.0], relative to the buffer.</param>
        /// <param name="selectionEnd">End of the selection, as a fraction in [0.0,1.0], relative to the buffer.</param>
        public static void UpdateSelection(this WriteableBitmap image,
            double selectionStart, double selectionEnd)
        {
            int width = image.PixelWidth;
            int height = image.PixelHeight;
            for (int i = 0; i < width; i++)
            {
                // Both bounds are exclusive, so the pixel exactly at a selection edge is drawn as
                // unselected.
                int c = ((i > (selectionStart * width)) && (i < (selectionEnd * width)))
                    ? selected
                    : unselected;

                for (int j = 0; j < height; j++)
                {
                    // Only waveform pixels are recolored, which relies on no waveform color being
                    // exactly the background value.
                    if (image.Pixels[i + j * width] != background)
                        image.Pixels[i + j * width] = c;
                }
            }
        }

        public static void ClearWaveform(this WriteableBitmap image)
        {
            int width = image.PixelWidth;
            int height = image.PixelHeight;
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    image.Pixels[i + j * width] = background;
                }
            }
        }

        /// <summary>
        /// Packs the channels unchanged; no alpha multiplication is done, so the name does not
        /// match the arithmetic.
        /// </summary>
        static int ConvertToPremultipliedAlpha(System.Windows.Media.Color color)
        {
            //ARGB order
            return ((color.A << 24) +
                    (color.R << 16) +
                    (color.G << 8) +
                    (color.B << 0));
        }

        static System.Windows.Media.Color ConvertFromPremultipliedAlpha(int color)
        {
            return Color.FromArgb((byte)((color >> 24) & 255),
                                    (byte)((color >> 16) & 255),
                                    (byte)((color >> 8) & 255),
                                    (byte)((color >> 0) & 255));
        }
    }
}
