using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// An image that shifts itself by the fraction of a device pixel that its layout position lies off the pixel grid, so
    /// that a bitmap rendered at device resolution is shown without resampling.
    /// </summary>
    public class PixelAlignedImage : Image
    {
        private Point _pixelOffset;

        /// <summary>Initializes a new instance of the <see cref="PixelAlignedImage"/> class.</summary>
        public PixelAlignedImage()
        {
            Stretch = Stretch.None;
            LayoutUpdated += (s, e) => UpdatePixelOffset();
        }

        /// <summary>Occurs when <see cref="PixelOffset"/> changes.</summary>
        public event EventHandler PixelOffsetChanged;

        /// <summary>Gets the offset, in logical units, that moves the image onto the device pixel grid.</summary>
        public Point PixelOffset => _pixelOffset;

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.PushTransform(new TranslateTransform(_pixelOffset.X, _pixelOffset.Y));
            base.OnRender(drawingContext);
            drawingContext.Pop();
        }

        private void UpdatePixelOffset()
        {
            var root = PresentationSource.FromVisual(this);
            if (root?.RootVisual == null || root.CompositionTarget == null)
            {
                return;
            }

            // The position of the image on the device, rounded to the pixel it falls in, gives the shift back to the grid.
            var toDevice = root.CompositionTarget.TransformToDevice;
            var devicePosition = TransformToAncestor(root.RootVisual).Transform(new Point()) * toDevice;
            var offset = new Point(Math.Round(devicePosition.X) - devicePosition.X, Math.Round(devicePosition.Y) - devicePosition.Y);
            var fromDevice = root.CompositionTarget.TransformFromDevice;
            offset = new Point(offset.X * fromDevice.M11, offset.Y * fromDevice.M22);
            if (!AreClose(offset, _pixelOffset))
            {
                _pixelOffset = offset;
                InvalidateVisual();
                PixelOffsetChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private static bool AreClose(Point a, Point b) => Math.Abs(a.X - b.X) < 1e-6 && Math.Abs(a.Y - b.Y) < 1e-6;
    }
}
