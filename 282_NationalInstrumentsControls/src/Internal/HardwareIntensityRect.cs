using System;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A <see cref="Rect"/> in the space for rendering hardware intensity graphs.  The x- and y-coordinates
    /// must be in the range [-1,1], with (-1,-1) at the bottom left.
    /// </summary>
    internal struct HardwareIntensityRect
    {
        private readonly double _left;
        private readonly double _right;
        private readonly double _top;
        private readonly double _bottom;

        /// <summary>
        /// Constructs a <see cref="HardwareIntensityRect"/> from a <see cref="Rect"/> in [0,1]x[0,1], where (0,0)
        /// is at the bottom left.
        /// </summary>
        public static HardwareIntensityRect FromRelativeToDirect3D(double left, double right, double top, double bottom)
        {
            // Each coordinate maps from [0,1] to [-1,1] as -1 + 2v; for example 0 gives -1, 0.5
            // gives 0 and 0.75 gives 0.5.
            return new HardwareIntensityRect(
                -1.0 + 2.0 * left,
                -1.0 + 2.0 * right,
                -1.0 + 2.0 * top,
                -1.0 + 2.0 * bottom);
        }

        private HardwareIntensityRect(double left, double right, double top, double bottom)
        {
            _left = left;
            _right = right;
            _top = top;
            _bottom = bottom;
        }

        /// <summary>
        /// Gets the top-left of the rectangle.
        /// </summary>
        public Point TopLeft => new Point(_left, _top);

        /// <summary>
        /// Gets the top-right of the rectangle.
        /// </summary>
        public Point TopRight => new Point(_right, _top);

        /// <summary>
        /// Gets the bottom-left of the rectangle.
        /// </summary>
        public Point BottomLeft => new Point(_left, _bottom);

        /// <summary>
        /// Gets the bottom-right of the rectangle.
        /// </summary>
        public Point BottomRight => new Point(_right, _bottom);

        /// <summary>
        /// The width of the rectangle.
        /// </summary>
        public double Width => Math.Abs(_right - _left);

        /// <summary>
        /// The height of the rectangle.
        /// </summary>
        public double Height => Math.Abs(_bottom - _top);

        /// <summary>
        /// Converts the <see cref="HardwareIntensityRect"/> to a <see cref="string"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> containing the <see cref="TopLeft"/> and <see cref="BottomRight"/>.</returns>
        public override string ToString()
        {
            return string.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                "{0} -> {1}",
                TopLeft,
                BottomRight);
        }
    }
}
