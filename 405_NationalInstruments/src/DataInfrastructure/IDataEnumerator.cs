using System.Collections.Generic;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// An interface for enumerating an object appropriately
    /// </summary>
    public interface IDataEnumerator
    {
        /// <summary>
        /// Number of rows to be enumerated
        /// </summary>
        int NumberOfRows { get; }
        /// <summary>
        /// Collection of table headers.  Useful for 2D tables, such as <flatString> and <table>
        /// </summary>
        IEnumerable<string> TableHeaders { get; }

        /// <summary>
        /// Write data to a file, based on format type
        /// </summary>
        void WriteDataToFile(Core.IEnumeratorWriter writer);

        /// <summary>
        /// Returns string data for the specified cell
        /// </summary>
        string GetDataForCell(int row, int column);
    }
}
