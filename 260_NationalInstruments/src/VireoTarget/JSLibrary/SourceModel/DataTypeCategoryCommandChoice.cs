namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// Identifies the data type category choices in the Category Selector Command
    /// </summary>
    public enum DataTypeCategoryCommandChoice
    {
        /// <summary>
        /// A numeric data type
        /// </summary>
        Numeric,
        /// <summary>
        /// The boolean data type
        /// </summary>
        Boolean,
        /// <summary>
        /// The string data type
        /// </summary>
        String,
        /// <summary>
        /// A type with no data
        /// </summary>
        Void,
        /// <summary>
        /// The array type
        /// </summary>
        Array
    }
}
