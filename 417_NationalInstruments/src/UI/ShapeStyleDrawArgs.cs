using System.Diagnostics;
using System.Drawing;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Contains information necessary to draw a ShapeStyle.
    /// </summary>
    [DebuggerDisplay("\\{Point={Point}}")]
    public class ShapeStyleDrawArgs : DrawArgs
    {
        private Size _size;
        private PointF _point;
        /// <summary>
        /// Stored as float; ShapeStyle.Draw widens it to double and then converts it back to float
        /// to rotate.
        /// </summary>
        private float _rotation;
        private FillStyle _fillStyle;
        private LineStyle _lineStyle;
        private Color _fillColor;
        private Color _lineColor;
        /// <summary>
        /// The width goes straight to LineStyleDrawArgs when the pen is created; it is not
        /// validated here.
        /// </summary>
        private float _lineWidth;

        /// <summary>
        /// Initializes a new instance of the ShapeStyleDrawArgs class.
        /// </summary>
        public ShapeStyleDrawArgs(Graphics graphics, Size size, PointF point, float rotation,
            FillStyle fillStyle, LineStyle lineStyle, Color fillColor, Color lineColor, float lineWidth)
            : base(graphics)
        {
            // No value is checked; a null fill or line style only fails later, when Draw uses it.
            _size = size;
            _point = point;
            _rotation = rotation;
            _fillStyle = fillStyle;
            _lineStyle = lineStyle;
            _lineColor = lineColor;
            _fillColor = fillColor;
            _lineWidth = lineWidth;
        }

        /// <summary>
        /// Gets the size of the shape in pixels.
        /// </summary>
        public Size Size
        {
            get
            {
                return _size;
            }
        }

        /// <summary>
        /// Gets the location of the shape.
        /// </summary>
        public PointF Point
        {
            get
            {
                return _point;
            }
        }

        /// <summary>
        /// Gets the angle of the shapes rotation.
        /// </summary>
        public float Rotation
        {
            get
            {
                return _rotation;
            }
        }

        /// <summary>
        /// Gets the fill pattern used to paint an interior region.
        /// </summary>
        public FillStyle FillStyle
        {
            get
            {
                return _fillStyle;
            }
        }

        /// <summary>
        /// Gets the line style used to convey a line.
        /// </summary>
        public LineStyle LineStyle
        {
            get
            {
                return _lineStyle;
            }
        }

        /// <summary>
        /// Gets the fill color used to paint an interior region.
        /// </summary>
        public Color FillColor
        {
            get
            {
                return _fillColor;
            }
        }

        /// <summary>
        /// Gets the line color used to convey a line.
        /// </summary>
        public Color LineColor
        {
            get
            {
                return _lineColor;
            }
        }

        /// <summary>
        /// Gets the width(in pixels) used to convey a line.
        /// </summary>
        public float LineWidth
        {
            get
            {
                return _lineWidth;
            }
        }
    }
}
