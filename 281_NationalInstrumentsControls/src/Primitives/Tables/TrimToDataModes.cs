namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>Specifies which dimensions of a tabular view stop at the extent of the data.</summary>
    [System.Flags]
    public enum TrimToDataModes
    {
        /// <summary>Neither dimension is trimmed.</summary>
        None = 0,
        /// <summary>The rows stop at the last row of data.</summary>
        Rows = 1,
        /// <summary>The columns stop at the last column of data.</summary>
        Columns = 2,
    }
}
