using System.Diagnostics;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Contains parameters used for the drawing of a component.
    /// </summary>
    [DebuggerDisplay(@"\{Bounds={Bounds}}")]
    public class ComponentDrawArgs : DrawArgs
    {
        /// <summary>
        /// Rectangle is a value type, so the stored bounds are a copy that later changes to the
        /// caller's variable do not affect.
        /// </summary>
        private readonly System.Drawing.Rectangle _bounds;

        /// <overloads>
        /// Initializes a new instance of the <see cref="ComponentDrawArgs"/> class.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDrawArgs"/> class with the specified
        /// parameters.
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> used for drawing the component.</param>
        /// <param name="bounds">The bounds in which the component is drawn.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="graphics"/> is
        /// <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException"> is thrown if <paramref name="bounds"/> width or height is less than 0.
        /// </exception>
        public ComponentDrawArgs(Graphics graphics, System.Drawing.Rectangle bounds) : base(graphics)
        {
            // The base constructor receives graphics before this check runs, so a null graphics
            // reaches the base first, and this throw applies only if the base accepts it.
            if (graphics == null)
                throw ExceptionBuilderBase.ArgumentNull("graphics");
            // Zero width or height is allowed, so an empty area is valid; only negative sizes are
            // rejected, width checked before height.
            if (bounds.Width < 0)
                throw UI.Internal.ExceptionBuilder.WidthOutOfRange("bounds");
            if (bounds.Height < 0)
                throw UI.Internal.ExceptionBuilder.HeightOutOfRange("bounds");
            _bounds = bounds;
        }

        /// <summary>
        /// Gets the bounds in which the component is drawn.
        /// </summary>
        /// <value>The bounds in which the component is drawn.</value>
        public System.Drawing.Rectangle Bounds => _bounds;

        /// <summary>
        /// Converts the value of this instance to a <see cref="System.String"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> containing a fully qualified type name and the
        /// <see cref="Bounds"/> object.</returns>
        public override string ToString()
        {
            // The braces are passed as char arguments rather than written into the format string,
            // and index 3 is reused for the culture's list separator between X, Y, Width and
            // Height.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Bounds={1}X={2}{3}Y={4}{3}Width={5}{3}Height={6}{7}",
                GetType().Name, '{', _bounds.X, System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator, _bounds.Y, _bounds.Width, _bounds.Height, '}');
        }
    }
}
