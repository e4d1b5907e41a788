using System;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// Provide data for the <see cref="ApplicationCompareProcess.ComparisonCompleted"/> event.
    /// </summary>
    public class ComparisonCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given, with no null check, so listeners should allow for a null exception.
        /// </summary>
        private readonly Exception _exception;
        
        /// <summary>
        /// The exception encountered during application compare.
        /// </summary>
        public Exception Exception => _exception;
        
        /// <summary>
        /// Initializes a new instance of <see cref="ComparisonCompletedEventArgs"/>
        /// </summary>
        /// <param name="exception">The exception encountered during application compare.</param>
        public ComparisonCompletedEventArgs(Exception exception)
            => _exception = exception;
    }
}
