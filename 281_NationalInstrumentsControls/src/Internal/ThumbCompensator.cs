/*
 * Turns thumb drag offsets and drag changes into positions, using the translation of the thumb's
 * parent and a zoom factor fixed at 1. The constructor captures both values once; GetPosition and
 * AdjustPosition only read them.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class ThumbCompensator
    {
        /// <summary>
        /// Translation taken from the inverse of the parent's transform to the root. It stays 0
        /// when that inverse is not a MatrixTransform.
        /// </summary>
        private readonly double _xOffset;
        private readonly double _yOffset;
        private readonly double _zoomFactor;

        public ThumbCompensator(Thumb thumb)
        {
            DalneLix.NotNull(DalneLix.GuardParam(thumb, "thumb"));

            var parent = thumb.Parent as UIElement;
            DalneLix.NotNull(DalneLix.GuardValue(parent, "thumb.Parent"));

            // A WPF application has no browser zoom, so the zoom factor is 1.
            _zoomFactor = 1.0;

            var toRoot = parent.TransformToVisual(null).Inverse as MatrixTransform;
            if (toRoot != null)
            {
                var matrix = toRoot.Matrix;
                _xOffset = matrix.OffsetX;
                _yOffset = matrix.OffsetY;
            }
        }

        /// <summary>
        /// Scales the offset about the stored translation, so with zoom 1 the input comes back
        /// unchanged. For example, x 50 with offset 20 gives (50 - 20) * 1 + 20 = 50.
        /// </summary>
        public Point GetPosition(double horizontalOffset, double verticalOffset)
        {
            Point offset = new Point(horizontalOffset, verticalOffset);
            double x = (offset.X - _xOffset) * _zoomFactor + _xOffset;
            double y = (offset.Y - _yOffset) * _zoomFactor + _yOffset;
            Point result = new Point(x, y);

            return result;
        }

        /// <summary>
        /// Adds the drag change, scaled by zoom, to the previous position. For example, last X 100
        /// plus a change of 5 gives 105.
        /// </summary>
        public Point AdjustPosition(Point lastPosition, double horizontalChange, double verticalChange)
        {
            Point thumbChange = new Point(horizontalChange, verticalChange);
            double x = lastPosition.X + thumbChange.X * _zoomFactor;
            double y = lastPosition.Y + thumbChange.Y * _zoomFactor;
            Point result = new Point(x, y);

            return result;
        }
    }
}
