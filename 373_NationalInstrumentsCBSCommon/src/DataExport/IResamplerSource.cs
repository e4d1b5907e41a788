namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Defines an object which can be resampled.
    /// </summary>
    internal interface IResamplerSource
    {
        /// <summary>
        /// This property determines the start time of the input data set.
        /// </summary>
        PrecisionDateTime StartTime { get; }

        /// <summary>
        /// This property defines the current logging loop increment.
        /// </summary>
        PrecisionTimeSpan Increment { get; }

        /// <summary>
        /// This property determines if an additional value is available.
        /// </summary>
        bool IsNext { get; }

        /// <summary>
        /// This method gets the next value from the input data set.
        /// </summary>
        /// <returns>
        /// The next value relative to the current index.
        /// </returns>
        double GetNextValue();

        /// <summary>
        /// This method gets the current valid value from the input data set.
        /// </summary>
        /// <remarks>
        /// This method does not advance the index like GetNextValue does.  This method is typically called sequentially
        /// with the GetNextValue method and is used to determine if the next value is valid.  Users should be sure to 
        /// call IsNext before using this method to ensure the end of the array is not accessed.
        /// </remarks>
        /// <returns>
        /// The current value relative to the pointer.
        /// </returns>
        double GetCurrentValue();
    }
}
