/*
 * Cosmetic heap object with a 16-bit Index and a get-only Table of image proxies read from the
 * Table tag; its PropertyContextHeapClass attribute ties the list entries to ImageProxy.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.MultiCosmetic)]
    public class MultiCosmetic : BaseMultiCosmetic
    {
        [HeapTagName(HeapTagName.Index)]
        [TagDataType(TagDataType.Int16)]
        public short Index { get; set; }

        [HeapTagName(HeapTagName.Table)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(600, typeof(ImageProxy))]
        public List<ImageProxy> Table { get; } = new List<ImageProxy>();
    }
}
