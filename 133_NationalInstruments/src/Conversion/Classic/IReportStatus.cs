namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Reports the status of a conversion.
    /// </summary>
    public interface IReportStatus
    {
        /// <summary>
        /// Sets the total number of items.
        /// </summary>
        void SetTotalItems(int total);

        /// <summary>
        /// Reports that items were added.
        /// </summary>
        void AddedItems(int count);

        /// <summary>
        /// Reports that an item is finished.
        /// </summary>
        void Finished(string path, string result, bool pass, bool warnings, ReportStatusPhase phase);

        /// <summary>
        /// Sets the status message.
        /// </summary>
        void SetStatusMessage(string message);
    }
}
