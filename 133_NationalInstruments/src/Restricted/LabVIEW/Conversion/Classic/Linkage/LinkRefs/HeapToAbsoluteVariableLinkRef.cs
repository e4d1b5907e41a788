/*
 * Reads an absolute variable link ref by handing all stream parsing to a container-item save info
 * extended with variable data. It then exposes that save info's heap offsets as this link ref's
 * object ids.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing LabVINameLinkRef
    /// </summary>
    [LinkRefType(LinkRefType.HeapToAbsoluteVariableLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.cpp#3", Symbol = "HeapToAbsoluteVariableLinkRef")]
    internal class HeapToAbsoluteVariableLinkRef : HeapToVariableLinkRefBase
    {
        /// <summary>
        /// Unflattens this link ref.
        /// </summary>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // A fresh save info is built on each call, so a repeated unflatten replaces the
            // earlier state.
            VariableSaveInfoImplementation = new VariableSaveInfoImplementation_HeapToCItemSaveInfo(ErrorLog);
            // Reads the base link fields, linkage name, machine alias, GUID and heap offsets, then
            // the variable linker info and name edges.
            VariableSaveInfoImplementation.Unflatten(reader, vi, referName);
            // ObjectIds stays unset until this point, because the Offsets collection is created
            // inside the save info's Unflatten.
            this.ObjectIds = VariableSaveInfoImplementation.Offsets;
            return this;
        }
    }
}
