namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Extensions to <see cref="IDataElementInfo"/>
    /// </summary>
    public static class DataElementInfoExtensions
    {
        /// <summary>
        /// Gets the <see cref="RangeData"/> associated with this <see cref="IDataElementInfo"/>
        /// </summary>
        /// <param name="dataElementInfo">The <see cref="IDataElementInfo"/>to retrieve the <see cref="RangeData"/> from</param>
        /// <returns>the <see cref="RangeData"/> associated with the <see cref="IDataElementInfo"/></returns>
        public static RangeData GetRangeData(this IDataElementInfo dataElementInfo)
        {
            // Returns null when the element offers no RangeData service.
            return dataElementInfo.QueryService<RangeData>().FirstOrDefault();
        }
    }
}
