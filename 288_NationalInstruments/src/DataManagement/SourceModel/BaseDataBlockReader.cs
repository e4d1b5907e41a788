using System;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Abstract class that all readers of blocks of data (produced from live input) must inherit from
    /// Used in the data depot logging engine to read blocks of data from the data source arriving via live I/O
    /// </summary>
    public abstract class BaseDataBlockReader : IDisposable
    {
        /// <summary>
        /// Gets whether the end of the data has been reached
        /// </summary>
        public abstract bool EndOfData { get; }

        /// <summary>
        /// Releases resources used by the reader
        /// </summary>
        protected abstract void Dispose(bool disposing);

        /// <summary>
        /// Releases resources used by the DataBlockReader object
        /// </summary>
        public void Dispose()
        {
            // Runs derived cleanup on the managed path, then stops finalization because cleanup
            // has already happened.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
