namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Allows you to display a file path using a particular operating system formatting.
    /// </summary>
    public enum NIPathDisplayFormatter
    {
        /// <summary>
        /// Formats the file path using Windows format.
        /// </summary>
        Windows = 0,
        /// <summary>
        /// Formats the file path using Linux format.
        /// </summary>
        Linux = 1,
    }
}
