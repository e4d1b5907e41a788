using System;

namespace NationalInstruments
{
    /// <summary>
    /// EventArgs for debugging on history buffer changed
    /// </summary>
    public class HistoryBufferDataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The count is fixed at construction; no check is made, so zero or a negative value passes
        /// through unchanged.
        /// </summary>
        private int _numNewPoints;

        /// <summary>
        /// Constructor for debugging on history buffer changed
        /// </summary>
        /// <param name="numberOfNewPoints"></param>
        public HistoryBufferDataChangedEventArgs(int numberOfNewPoints)
        {
            // Zero means the number of new points is unknown, not that nothing changed, so
            // listeners should treat it as a prompt to refresh in full.
            _numNewPoints = numberOfNewPoints;
        }

        /// <summary>
        /// Returns the number of new points added.  If this cannot be calculaated it should return 0.
        /// </summary>
        /// <remarks>
        /// As plots will handle parsing to the correct floating point format, the values of the data will not be passed with this event.  If new data has 
        /// been added this value should be greater than 0.
        /// </remarks>
        public int NumberOfNewPoints
        {
            get { return _numNewPoints; }
        }
    }
}
