using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Controls.Data;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The DataBlockReader class reads the XY data with index data block by block.
    /// </summary>
    public abstract class DecimatedDataBlockReader : BaseDataBlockReader
    {
        /// <summary>
        /// Reads the next data chunk from the tdms file
        /// </summary>
        /// <returns>data buffers</returns>
        public abstract Task<Collection<BufferCollection>> ReadNextDataBlockAsync();

        /// <summary>
        /// Gets a value indicating whether the plot is decimated by LabVIEW
        /// </summary>
        public abstract Collection<bool> IsPlotDataDecimated { [SuppressMessage("FxCop - Microsoft.Usage", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Exposing the collections directly is considered better performance than using a ReadOnlyCollection")] get; }
    }
}
