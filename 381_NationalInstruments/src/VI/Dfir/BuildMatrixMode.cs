using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Indicates whether multiple selections appended by Build Array should be appended by rows or by columns
    /// </summary>
    public enum BuildMatrixMode
    {     
        /// <summary>
        /// Append is done by columns
        /// </summary>
        AppendByColumns,

        /// <summary>
        /// Append is done by rows
        /// </summary>
        AppendByRows
    }
}
