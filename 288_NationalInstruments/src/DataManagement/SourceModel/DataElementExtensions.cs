namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Extensions to provide settings about the element to the ui
    /// </summary>
    public static class DataElementExtensions
    {
        /// <summary>
        /// Determines if a dataElement can be included in document capture
        /// </summary>
        /// <param name="dataElement">The data element to be checked</param>
        /// <returns>True if the dataElement can be included in document capture</returns>
        public static bool CanIncludeInDocumentCapture(this IDataElement dataElement)
        {
            // With no ICaptureSettings service, the element is included by default.
            ICaptureSettings captureSettings = dataElement.QueryService<ICaptureSettings>().FirstOrDefault();
            return captureSettings == null || captureSettings.IncludeInCapture;
        }

        /// <summary>
        /// Determines if a data element can be captured as a specific item
        /// </summary>
        /// <param name="dataElement">The data element to be checked</param>
        /// <returns>True if the data element can be captured as a specific item</returns>
        public static bool CanBeCapturedAsSpecificItem(this IDataElement dataElement)
        {
            // Defaults to true when the element supplies no capture settings.
            ICaptureSettings captureSettings = dataElement.QueryService<ICaptureSettings>().FirstOrDefault();
            return captureSettings == null || captureSettings.CanBeCapturedAsSpecificItem;
        }

        internal static IDataElement GetNullFilteredDataElement(this IDataElement dataElement)
        {
            // Only a TDMS group that has no range data is wrapped; every other element is returned
            // as is.
            return dataElement is TDMSGroupDataElement && dataElement.GetRangeData() == null
                    ? new TDMSGroupNullFilterWrapper(dataElement)
                    : dataElement;
        }
    }
}
