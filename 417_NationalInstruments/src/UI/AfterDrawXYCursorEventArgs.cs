using System.Diagnostics;
using System.Drawing;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for a XYCursor's AfterDraw event.
    /// </summary>
    [DebuggerDisplay(@"\{Cursor={Cursor}}")]
    public class AfterDrawXYCursorEventArgs : AfterDrawEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new <see cref="AfterDrawXYCursorEventArgs"/> instance.
        /// </summary>
        /// <param name="cursor">The Cursor that was drawn.</param>
        /// <param name="pointBounds">The Rectangle indicating where the cursor
        /// point has been drawn.</param>
        /// <param name="graphics">The Graphics used to draw.</param>
        /// <param name="bounds">The bounding Rectangle for the area within which drawing occurs.</param>
        public AfterDrawXYCursorEventArgs(XYCursor cursor, Rectangle pointBounds, Graphics graphics, Rectangle bounds)
            : base(graphics, bounds)
        {
            // A null cursor is rejected, so the Cursor property is never null; pointBounds is
            // stored unchecked.
            if (cursor == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("cursor");
            }

            m_cursor = cursor;
            m_pointBounds = pointBounds;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a <see cref="string"/> representation of this event.
        /// </summary>
        /// <returns><see cref="string"/> containing a short description of this event.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the cursor associated with this event.
        /// </summary>
        public XYCursor Cursor
        {
            get
            {
                return m_cursor;
            }
        }

        /// <summary>
        /// Gets the bounds of the area occupied by the cursor point.
        /// </summary>
        public Rectangle PointBounds
        {
            get
            {
                return m_pointBounds;
            }
        }

        #endregion

        private XYCursor m_cursor;
        private Rectangle m_pointBounds;
    }
}
