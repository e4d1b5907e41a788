namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Defines a set of strings that are shared through DataSources.
    /// </summary>
    public static class DataSourceStrings
    {
        /// <summary>
        /// The name of the group that contains all the rows
        /// </summary>
        public static readonly string AllItemsGroupName = "AllItems";
    }
}
