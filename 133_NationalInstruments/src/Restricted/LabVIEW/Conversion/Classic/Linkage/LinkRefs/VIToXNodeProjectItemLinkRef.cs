/*
 * Reads a link to an XNode project item through a VIToXNodeProjectItemSaveInfo. That save info
 * reads the BaseToCItemSaveInfo fields and then one boolean. The save info lives only in a local
 * variable, so its effect is to move the reader past this record.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using LinkRef = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRef;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Reporting;

    /// <summary>
    ///     Represents a VIToXNodeProjectItemLinkRef
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/XNodeProjectItemLinkRef.cpp#2", Symbol = "VIToXNodeProjectItemLinkRef")]
    [LinkRefType(LinkRefType.VIToXNodeProjectItemLinkRef)]
    internal class VIToXNodeProjectItemLinkRef : VIToContainerItemLinkRefShim
    {
        /// <summary>
        /// Does not call base.Unflatten. All reading for this link ref goes through the save info.
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.cpp#3", Symbol = "VIToVariableLinkRefBase::UnFlatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            var saveInfo = new VIToXNodeProjectItemSaveInfo(this.ErrorLog);
            // Moves the reader forward by whatever the save info reads. The returned offset is not
            // used.
            saveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }

    /// <summary>
    ///     Represents a VIToXNodeProjectItemSaveInfo
    /// </summary>
    internal class VIToXNodeProjectItemSaveInfo : BaseToCItemSaveInfo
    {
        public VIToXNodeProjectItemSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        /// <summary>
        /// Returns the offset from the base read unchanged.
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int offset = base.Unflatten(reader, vi, referName);
            // The boolean is read and discarded so that the reader ends after this record.
            reader.ReadBoolean();
            return offset;
        }
    }
}
