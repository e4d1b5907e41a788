/*
 * Reads a VI-to-user-defined-class API link. The base read runs first and then
 * ParseLastNameIntoAPIUsage is called. A new UDClassVIAPISaveInfo is then read from the rest of
 * the stream. The dependency kind comes from VIToXLinkRef, which reports Unneeded.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Linker;
    using NationalInstruments.Conversion.Classic;

    /// <summary>
    ///     Represents a VIToUDClassAPILinkRef object
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "VIToUDClassAPILinkRef")]
    [LinkRefType(LinkRefType.VIToUDClassAPILinkRef)]
    internal class VIToUDClassAPILinkRef : VIToXLinkRef, IUDClassAPILinkRef
    {
        #region Properties

        public ClassAPIUsage Usage
        {
            get; 
            set;
        }

        /// <summary>
        ///     Gets the saveinfo.
        /// </summary>
        public UDClassVIAPISaveInfo UDClassVIAPISaveInfo { get; private set; }

        #endregion

        /// <summary>
        /// Each call replaces UDClassVIAPISaveInfo with a newly read object.
        /// </summary>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);

            // Called after base.Unflatten, so any state it works from has already been read from
            // the stream.
            this.ParseLastNameIntoAPIUsage();

            this.UDClassVIAPISaveInfo = new UDClassVIAPISaveInfo();
            // Reads from the point where the base read stopped, and is given the same vi and
            // referName.
            this.UDClassVIAPISaveInfo.Unflatten(reader, vi, referName);

            return this;
        }
    }  
}
