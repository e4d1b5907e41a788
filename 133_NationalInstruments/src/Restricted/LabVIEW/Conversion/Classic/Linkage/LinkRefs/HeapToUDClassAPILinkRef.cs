/*
 * Base for class-API links from heap objects. After the heap link's own reading, it calls
 * ParseLastNameIntoAPIUsage before returning itself.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    /// <summary>
    /// Base class of all User Defined Class API LinkRefs
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "HeapToUDClassAPILinkRef")]
    internal abstract class HeapToUDClassAPILinkRef : HeapLinkRef, IUDClassAPILinkRef
    {
        public ClassAPIUsage Usage { get; set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);
            // This call runs only after base.Unflatten has consumed its part of the stream.
            // Subclasses call this method before reading their own save info.
            this.ParseLastNameIntoAPIUsage();
            return this;
        }
    }
}
