using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <include file='../../doc/doc.xml' path='doc/class[@name="RegionTunnel"]/*' />
    [ClassID(ClassID.RegionTunnel)]
    public class RegionTunnel : Tunnel
    {
        /// <include file='../../doc/doc.xml' path='doc/member[@name="ScTunFlag"]/*' />
        [HeapTagName(HeapTagName.SCFlag)]
        [TagDataType(TagDataType.Int32)]
        public int ScTunFlag { get; set; }
    }
}
