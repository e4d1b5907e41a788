#region Using directives

using System;
using System.Drawing;
using System.Globalization;

using NationalInstruments.UI.Internal;

#endregion

namespace NationalInstruments.UI
{
    /// <summary>
    /// Specifies the size, color, and style of a line to draw.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("\\{Color={Color} Width={Width}}")]
    public class LineStyleDrawArgs : DrawArgs
    {
        private static readonly System.Drawing.Rectangle s_emptyRectangle = System.Drawing.Rectangle.Empty;

        /// <summary>
        /// The default is Rectangle.Empty, so instances built from the color and width constructor
        /// report empty context bounds.
        /// </summary>
        private System.Drawing.Rectangle m_contextBounds = s_emptyRectangle;
        private System.Drawing.Color m_color;
        private float m_width;

        /// <summary>
        /// A constructor that takes a color and a width for the line.
        /// </summary>
        /// <param name="color">A reference to the color instance that fills the line.</param>
        /// <param name="width">The width of the line used to draw the shape.</param>
        public LineStyleDrawArgs(System.Drawing.Color color, float width) :
            this(s_emptyRectangle, color, width)
        {
        }

        /// <summary>
        /// A constructor that takes a rectangle telling how big to make the context, a color and a width for the line.
        /// </summary>
        /// <param name="contextBounds">The bounds of the rectangle defining the context inside which the annotation is being drawn.</param>
        /// <param name="color">A reference to the color instance that fills the line.</param>
        /// <param name="width">The width of the line used to draw the shape.</param>
        public LineStyleDrawArgs(System.Drawing.Rectangle contextBounds, System.Drawing.Color color, float width) :
            base(null)
        {
            // A zero or negative width is rejected before any field is set, so no instance exists
            // with such a width.
            if (width <= 0)
            {
                throw ExceptionBuilder.LineWidthOutOfRange("width");
            }

            // All three fields are set only here and only have getters, so an instance does not
            // change after it is built.
            m_contextBounds = contextBounds;
            m_color = color;
            m_width = width;
        }

        /// <summary>Returns the string representation of the structure.</summary>
        /// <returns>The string representation of the structure.</returns>
        public override string ToString()
        {
            // The current culture's list separator goes between the fields. For a red line of
            // width 2 with a comma separator, this gives "LineStyleDrawArgs: Color=Red,Width=2".
            return String.Format(CultureInfo.CurrentCulture, "{0}: Color={1}{2}Width={3}", GetType().Name, m_color.Name, CultureInfo.CurrentCulture.TextInfo.ListSeparator, m_width);
        }

        /// <summary>
        /// Returns the bounds of the rectangle defining the context inside which the annotation is being drawn.
        /// </summary>
        public Rectangle ContextBounds
        {
            get
            {
                return m_contextBounds;
            }
        }

        /// <summary>
        /// Returns the color that fills the line.
        /// </summary>
        public System.Drawing.Color Color
        {
            get
            {
                return m_color;
            }
        }

        /// <summary>
        /// Returns the width of the line used to draw the shape.
        /// </summary>
        public float Width
        {
            get
            {
                return m_width;
            }
        }
    }
}
