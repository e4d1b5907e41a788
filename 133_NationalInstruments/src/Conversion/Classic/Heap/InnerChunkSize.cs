using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents the heap object that points to the chunk and the information about the Parallel For loop
    /// </summary>
    [ClassID(ClassID.ParForInnerChunkSize)]
    public class InnerChunkSize : DataController
    {
        #region Properties

        /// <summary>
        /// The chunk-size data arrives as a scoped object nested under this controller's own tag.
        /// </summary>
        [TagDataType(TagDataType.ScopedObject)]
        [HeapTagName(HeapTagName.InnerChunkSizeDCO)]
        public ChunkSize ChunkSize { get; set; }
        #endregion
    }
}
