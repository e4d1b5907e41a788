/*
 * Holds a four-part version read as four consecutive unsigned 16-bit values, Major, Minor, Fix and
 * Build, eight bytes in all.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/linker.cpp#27", Symbol="LibVersion")]
    internal class LibVersion
    {
        public ushort Major { get; set; }
        public ushort Minor { get; set; }
        public ushort Fix { get; set; }
        public ushort Build { get; set; }

        /// <summary>
        /// No alignment is done here, so callers pad first. For example, values 1, 2, 0 and 5 in
        /// stream order give Major 1, Minor 2, Fix 0 and Build 5.
        /// </summary>
        public void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            Major = reader.ReadUInt16();
            Minor = reader.ReadUInt16();
            Fix = reader.ReadUInt16();
            Build = reader.ReadUInt16();
        }
    }
}
