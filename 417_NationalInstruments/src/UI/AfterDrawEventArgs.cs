using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Base class for AfterDrawXXXEventArgs classes.
    /// </summary>
    /// <remarks>
    /// This class should not be used directly. Rather, all afterDrawXXXEventArgs classes
    /// should derive from it.
    /// </remarks>
    [DebuggerDisplay("\\{Bounds={Bounds}}")]
    public class AfterDrawEventArgs : EventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new AfterDrawEventArgs instance.
        /// </summary>
        /// <param name="graphics">The Graphics used to draw.</param>
        /// <param name="bounds">The bounding Rectangle for the area within which drawing occurs.</param>
        public AfterDrawEventArgs(Graphics graphics, Rectangle bounds)
        {
            // Graphics is the only required value here; every derived draw event args relies on
            // this check, so their Graphics property is never null.
            if (graphics == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("graphics");
            }

            m_graphics = graphics;
            // Bounds is a value type and is stored without checks, so an empty or negative
            // rectangle is passed on as given.
            m_bounds = bounds;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a <see cref="string"/> representation of this event.
        /// </summary>
        /// <returns><see cref="string"/> containing a short description of this event.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}",
                GetType().Name);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the Graphics device on which drawing occurred.
        /// </summary>
        public Graphics Graphics
        {
            get
            {
                return m_graphics;
            }
        }

        /// <summary>
        /// Gets the bounds of the area within which drawing occurred.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return m_bounds;
            }
        }
        #endregion

        #region Private members

        private Graphics m_graphics;
        private Rectangle m_bounds;

        #endregion
    }
}
