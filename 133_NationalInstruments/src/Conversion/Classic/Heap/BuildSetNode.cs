using System.Linq;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Node used to create sets.
    /// </summary>
    /// <remarks>
    /// [ClassicSource("//labview/branches/2013/dev/source/heaputil/buildset.cpp#2", Symbol = "BuildSetNode.ExtensibleArgsNode")]
    /// </remarks>
    [ClassID(ClassID.BuildSetNode)]
    public class BuildSetNode : GrowNode
    {
        /// <summary>
        /// Gets the number of available chunks to which additional nodes can attach.
        /// One chunk is there for each element in a set.
        /// </summary>
        public override int ChunkCount
        {
            get
            {
                // Each input is one set element, so 3 inputs give 3 chunks.
                return InputTerminals.Count();
            }
        }
    }
}
