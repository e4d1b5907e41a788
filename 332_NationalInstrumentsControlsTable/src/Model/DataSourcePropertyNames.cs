namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Property names used by data sources in property change notifications.
    /// </summary>
    public static class DataSourcePropertyNames
    {
        /// <summary>
        /// Used as PropertyName in PropertyChanged events to indicate a change in the number of rows.
        /// </summary>
        public const string CountPropertyName = "Count";
    }
}
