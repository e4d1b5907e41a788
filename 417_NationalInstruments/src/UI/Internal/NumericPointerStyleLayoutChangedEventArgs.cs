using System;
using NationalInstruments.Restricted;
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Event arguments for a layout changed event triggered
    /// by changes to the appearance from the custom numeric pointer
    /// style.
    /// </summary>
    internal class NumericPointerStyleLayoutChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Rectangle is a value type, so the stored bounds are a copy. Later changes to the
        /// caller's rectangle do not reach handlers.
        /// </summary>
        private Rectangle m_bounds;

        /// <param name="bounds">The new bounds of the graph.</param>
        public NumericPointerStyleLayoutChangedEventArgs(Rectangle bounds)
        {
            m_bounds = bounds;
        }

        /// <summary>
        /// Gets the new bounds of the graph.
        /// </summary>
        public Rectangle Bounds 
        { 
            get
            {
                return m_bounds;
            }
        }
    }
}
