/*
 * Produces ramp colors by rendering Brush into a column one pixel wide and reading its pixels
 * back. GetColorData sizes a rectangle to the length of the target array, fills it with Brush,
 * renders it into a bitmap and copies one pixel into each array entry. It then applies
 * ColorUtility.DeMultiplyColorValues to the copied values. CreateSingleGradientBrushRamp builds a
 * vertical two-stop gradient ramp.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Represents a brush ramp.
    /// </summary>
    [ContentProperty("Brush")]
    public class BrushRamp : ColorRamp
    {
        /// <summary>
        /// Defines the <see cref="Brush" /> property.
        /// </summary>
        public static readonly DependencyProperty BrushProperty;

        /// <summary>
        /// Creates a linear gradient brush ramp with start and end colors.
        /// </summary>
        /// <param name="startColor">Start color.</param>
        /// <param name="endColor">End color.</param>
        /// <returns>A linear gradient brush ramp.</returns>
        public static BrushRamp CreateSingleGradientBrushRamp(Color startColor, Color endColor)
        {
            var startStop = new GradientStop { Color = startColor, Offset = 0 };
            var endStop = new GradientStop { Color = endColor, Offset = 1.0 };
            // Stops at offsets 0 and 1, with EndPoint (0, 1), make the gradient run from
            // startColor at the top to endColor at the bottom. This matches the row order of the
            // column rendered in GetColorData.
            var gradientBrush = new LinearGradientBrush(new GradientStopCollection { startStop, endStop })
                {
                    EndPoint = new Point(0, 1.0)
                };
            var brushRamp = new BrushRamp { Brush = gradientBrush };
            return brushRamp;
        }

        /// <inheritdoc />
        public override void GetColorData(int[] colorData)
        {
            // Each array entry receives one pixel row, so the rectangle's height equals the array
            // length.
            int length = colorData.Length;
            var rectangle = new Rectangle
            {
                Width = 1,
                Height = length,
                Fill = Brush
            };

            // Measure and Arrange lay out the rectangle outside any visual tree so that it can be
            // rendered directly into the bitmap.
            rectangle.Measure(new Size(1, length));
            rectangle.Arrange(new Rect(0, 0, 1, length));
            DPI dpi = DPI.Default;
            RenderTargetBitmap bitmap = dpi.CreateRenderTargetBitmapForPixelSize(new Int32Size(1, length));
            bitmap.Render(rectangle);
            int bitmapStride = (1 * 32 + 7) / 8; // Multiply by number of bytes (32 (argb) * 1 (width) + 7) / 8 = 4
            // Rows are copied top to bottom, so entry 0 holds the top pixel of the column.
            bitmap.CopyPixels(new Int32Rect(0, 0, 1, length), colorData, bitmapStride, 0);
            // The rendered bitmap holds premultiplied Pbgra32 values, and the copied values are
            // passed to ColorUtility.DeMultiplyColorValues.
            ColorUtility.DeMultiplyColorValues(colorData);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            GradientBrush gradientBrush = Brush as GradientBrush;
            // Gradient brushes are summarized by type name and stops, and any other brush by its
            // own string. A null Brush gives an empty summary because null + String.Empty is "".
            string brushSummary = gradientBrush == null
                ? Brush + String.Empty
                : gradientBrush.GetType().Name + " " + gradientBrush.GradientStops;
            return base.ToString()
                   + ", Brush=" + brushSummary;
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static BrushRamp()
        {
            // Registered without a change callback. ColorRamp's OnPropertyChanged still
            // invalidates the cached colors when Brush changes, because Brush is neither Duration
            // nor DurationKind.
            BrushProperty = DependencyProperty.Register(
                "Brush",
                typeof(Brush),
                typeof(BrushRamp),
                new PropertyMetadata(null));
        }

        /// <summary>
        /// Gets or sets the Brush property. This dependency property 
        /// indicates the brush that defines the ramp colors.
        /// </summary>
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            // Freezable calls this when cloning, so clones are created as BrushRamp.
            return new BrushRamp();
        }
    }
}
