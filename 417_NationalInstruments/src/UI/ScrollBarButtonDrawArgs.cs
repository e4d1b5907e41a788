using System;
using NationalInstruments.Restricted;
using System.Drawing;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Stores information about a scroll bar button that is needed for drawing.
    /// </summary>
    public class ScrollBarButtonDrawArgs : ScrollBarDrawArgs
    {
        private ScrollBarButton m_button;

        /// <summary>
        /// Constructs an instance using the information needed for drawing.
        /// </summary>
        /// <param name="graphics">Graphics object to use for drawing.</param>
        /// <param name="bounds">Boundaries of the track.</param>
        /// <param name="backColor">The background color.</param>
        /// <param name="foreColor">The foreground color.</param>
        /// <param name="state">The state of the scroll bar.</param>
        /// <param name="orientation">The horizontal or vertical orientation.</param>
        /// <param name="button">The scroll bar button the draw args applies to.</param>
        public ScrollBarButtonDrawArgs(Graphics graphics, 
            Rectangle bounds, 
            Color backColor, 
            Color foreColor, 
            ScrollBarState state, 
            ScrollBarOrientation orientation,
            ScrollBarButton button)
            : base(graphics, bounds, backColor, foreColor, state, orientation)
        {
            // The base constructor checks graphics, state and orientation; this check adds the
            // button so draw styles can switch on it without a default case.
            if (!Enum.IsDefined(typeof(ScrollBarButton), button))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("button", (int)button, typeof(ScrollBarButton));
            }

            m_button = button;
        }

        /// <summary>
        /// The scroll bar button the draw args applies to.
        /// </summary>
        public ScrollBarButton Button
        {
            get
            {
                return m_button;
            }
        }
    }
}
