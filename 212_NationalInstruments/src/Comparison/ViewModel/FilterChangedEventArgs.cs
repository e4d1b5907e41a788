using System;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// Carries the filter made when the user changed a compare filter.
    /// </summary>
    public class FilterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterChangedEventArgs"/> class.
        /// </summary>
        public FilterChangedEventArgs(DocumentCompareResultFilter filter)
        {
            Filter = filter;
        }

        /// <summary>The new filter.</summary>
        public DocumentCompareResultFilter Filter { get; }
    }
}
