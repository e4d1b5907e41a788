using System.Diagnostics;
using System.Drawing;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for a LegendItem's AfterDraw event.
    /// </summary>
    [DebuggerDisplay(@"\{Item={Item}}")]
    public class AfterDrawLegendItemEventArgs : AfterDrawEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new <see cref="AfterDrawLegendItemEventArgs"/> instance.
        /// </summary>
        /// <param name="item">The LegendItem that was drawn.</param>
        /// <param name="graphics">The Graphics used to draw.</param>
        /// <param name="bounds">The bounding Rectangle for the area within which drawing occurs.</param>
        public AfterDrawLegendItemEventArgs(LegendItem item, Graphics graphics, Rectangle bounds)
            : base(graphics, bounds)
        {
            // A null item is rejected, which ItemBounds depends on since it calls into the item.
            if (item == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("item");
            }

            m_item = item;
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
        /// Gets the LegendItem associated with this event.
        /// </summary>
        public LegendItem Item
        {
            get
            {
                return m_item;
            }
        }

        /// <summary>
        /// Gets the bounds of the area occupied by the item.
        /// </summary>
        public Rectangle ItemBounds
        {
            get
            {
                // Computed on each read rather than stored, so it reflects the item's bounds at
                // the time of the call, not necessarily those at drawing time.
                return m_item.GetItemBounds();
            }
        }
        #endregion

        private LegendItem m_item;
    }
}
