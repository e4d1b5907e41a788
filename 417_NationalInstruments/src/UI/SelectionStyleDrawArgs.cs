using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Contains information necessary to draw a selection border.
    /// </summary>
    [DebuggerDisplay("\\{Bounds={Bounds}}")]
    public class SelectionStyleDrawArgs : DrawArgs
    {
        private Rectangle _bounds;
        private Color _color;

        /// <summary>
        /// Initializes a new instance of the SelectionStyleDrawArgs class.
        /// </summary>
        public SelectionStyleDrawArgs(Graphics graphics, Rectangle bounds, Color color)
            : base(graphics)
        {
            // The check runs after the base constructor has already received graphics, so a null
            // still reaches the base class first.
            if (graphics == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("graphics");
            }

            // Bounds and color are stored without validation; an empty rectangle simply draws
            // nothing visible.
            _bounds = bounds;
            _color = color;
        }

        /// <inheritdoc cref="Object.ToString" />
        public override string ToString()
        {
            // Current culture's list separator divides the fields, so the text differs by locale,
            // for example commas in en-US and semicolons in many European cultures.
            return string.Format(CultureInfo.CurrentCulture, "{0}: Bounds={1}X={2}{3}Y={4}{3}Width={5}{3}Height={6}{7}",
                                 GetType().Name, '{',  _bounds.X, CultureInfo.CurrentCulture.TextInfo.ListSeparator, _bounds.Y, _bounds.Width, _bounds.Height, '}');
        }

        /// <summary>
        /// The bounds of the rectangle.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return _bounds;
            }
        }

        /// <summary>
        /// The color of the selection border.
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
        }
    }
}
