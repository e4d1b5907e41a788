/*
 * Extends BasicLinkSaveInfo's read with one trailing VILinkInfo, which is read with access to the
 * VI.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/linker.cpp#27",Symbol="TypedLinkSaveInfo")]
    internal class TypedLinkSaveInfo : BasicLinkSaveInfo
    {
        public VILinkInfo VILinkInfo { get; set; }

        public TypedLinkSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int prefixSize = base.Unflatten(reader, vi, referName);
            VILinkInfo = new VILinkInfo();
            // Reads after the base so VILinkInfo starts past the basic link fields;
            // OffsetLinkSaveInfo relies on this order to read its offsets next.
            VILinkInfo.Unflatten(reader, vi);
            // Returns the base size only.
            return prefixSize;
        }
    }
}
