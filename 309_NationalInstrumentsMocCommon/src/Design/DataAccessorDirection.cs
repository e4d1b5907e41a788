namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Describes the direction of a dataaccessor node.
    /// </summary>
    public enum DataAccessorDirection
    {
        /// <summary>
        /// Indicates the edit pane is reading a value from the datanode.
        /// </summary>
        Read,

        /// <summary>
        /// Indicates the edit pane is writing a value to the datanode.
        /// </summary>
        Write
    }
}
