using System.Linq;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Node used to create maps.
    /// </summary>
    /// <remarks>
    /// [ClassicSource("//labview/branches/2013/dev/source/heaputil/buildmap.cpp#2", Symbol = "BuildMapNode")]
    /// </remarks>
    [ClassID(ClassID.BuildMapNode)]
    public class BuildMapNode : GrowNode
    {
        /// <summary>
        /// Gets the number of available chunks to which additional nodes can attach.
        /// </summary>
        public override int ChunkCount
        {
            get
            {
                // key-value pair in each chunk
                return InputTerminals.Count() / 2;
            }
        }
    }
}
