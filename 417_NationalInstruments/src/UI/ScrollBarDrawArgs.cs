using System;
using System.Drawing;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Stores information about a scroll bar that is needed for drawing.
    /// </summary>
    public class ScrollBarDrawArgs : DrawArgs
    {
        private Rectangle m_bounds;
        private Color m_backColor;
        private Color m_foreColor;
        private ScrollBarState m_state;
        private ScrollBarOrientation m_orientation;

        /// <summary>
        /// Constructs an instance using the information needed for drawing.
        /// </summary>
        /// <param name="graphics">Graphics object to use for drawing.</param>
        /// <param name="bounds">Boundaries of the track.</param>
        /// <param name="backColor">The background color.</param>
        /// <param name="foreColor">The foreground color.</param>
        /// <param name="state">The state of the scroll bar.</param>
        /// <param name="orientation">The horizontal or vertical orientation.</param>
        public ScrollBarDrawArgs(Graphics graphics, 
            Rectangle bounds, 
            Color backColor, 
            Color foreColor, 
            ScrollBarState state, 
            ScrollBarOrientation orientation)
            : base(graphics)
        {
            // The base class receives graphics first, so this null check runs only after the base
            // constructor has already been called.
            if (graphics == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("graphics");
            }

            // Enum.IsDefined rejects cast integers outside the declared members, so the style
            // switch statements only see named states and orientations.
            if (!Enum.IsDefined(typeof(ScrollBarState), state))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("state", (int)state, typeof(ScrollBarState));
            }

            if (!Enum.IsDefined(typeof(ScrollBarOrientation), orientation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("orientation", (int)orientation, typeof(ScrollBarOrientation));
            }

            // Bounds are not validated here; the drawing helpers skip empty or negative sizes
            // themselves.
            m_bounds = bounds;
            m_backColor = backColor;
            m_foreColor = foreColor;
            m_state = state;
            m_orientation = orientation;
        }

        /// <summary>
        /// Boundaries of the track.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return m_bounds;
            }
        }

        /// <summary>
        /// The background color.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
        }

        /// <summary>
        /// The foreground color.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return m_foreColor;
            }
        }

        /// <summary>
        /// The state of the scroll bar.
        /// </summary>
        public ScrollBarState State
        {
            get
            {
                return m_state;
            }
        }

        /// <summary>
        /// The horizontal or vertical orientation.
        /// </summary>
        public ScrollBarOrientation Orientation
        {
            get
            {
                return m_orientation;
            }
        }
    }
}
