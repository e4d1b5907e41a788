/*
 * Event data carrying a single new capacity value, fixed at construction and read-only afterwards.
 */
using System;

namespace NationalInstruments.UI.Internal
{
    internal class CapacityChangedEventArgs : EventArgs
    {
        #region Data

        private readonly int newCapacity;

        #endregion

        #region Construction

        /// <summary>
        /// Stored as given, with no check against zero or negative values.
        /// </summary>
        public CapacityChangedEventArgs(int newCapacity)
        {
            this.newCapacity = newCapacity;
        }

        #endregion

        #region Public Interface

        public int NewCapacity
        {
            get
            {
                return this.newCapacity;
            }
        }

        #endregion

    }
}
