namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Defines an object which supports exporting a row of double values.
    /// </summary>
    internal interface IExportAdaptor
    {
        /// <summary>
        /// This method exports a single row of double values with a precision date time for exporting.
        /// </summary>
        /// <param name="timestamp">The timestamp associated with this value.</param>
        /// <param name="row">The row of resampled data values in float64</param>
        void ExportElement(PrecisionDateTime timestamp, double[] row);

        /// <summary>
        /// This method closes any files associated with the resampler and performs any special clean up.
        /// </summary>
        void Close();
    }
}
