/*
 * Models a block-diagram controller tagged with the ParForChunkSize class ID that holds one nested
 * InnerChunkSize object, read from the InnerChunkSizeDCO tag as a scoped object.
 */
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassIDAttribute(ClassID.ParForChunkSize)]
    public class ChunkSize : BlockDiagramController
    {
        [HeapTagNameAttribute( HeapTagName.InnerChunkSizeDCO )]
        [TagDataTypeAttribute( TagDataType.ScopedObject )]
        public InnerChunkSize InnerChunkSize
        {
            get;
            set;
        }
    }
}
