using System.Threading.Tasks;
using NationalInstruments.Controls.Data;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Abstract class that all readers of blocks of data (produced from live input) must inherit from
    /// Used in the data depot logging engine to read blocks of data from the data source arriving via live I/O
    /// </summary>
    public abstract class DataBlockReader : BaseDataBlockReader
    {
        /// <summary>
        /// Reads the next block of Continuous Samples
        /// </summary>
        public abstract Task<BufferCollection> ReadNextBlockAsync();
    }
}
