namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing LabVIEW LinkRef for ActiveX InterfaceType, Method and Property Nodes.  It contains the
    /// Active X CoClass and Typelib offsets, as well as GUID and interface index.
    /// </summary>
    [LinkRefType(LinkRefType.ActiveXVIToTypeLibRef)]
    [ClassicSource("//labview/branches/2013/dev/source/ole/AXLinker.cpp#2", Symbol = "ActiveXVIToTypeLibRef")]
    internal class ActiveXVIToTypeLibRef : IUseToVILinkRef, IOffsetList
    {
        /// <summary>
        /// Filled only by Unflatten, so ObjectIds dereferences null if read before the record is
        /// loaded.
        /// </summary>
        private ActiveXLinkSaveInfo _saveInfo;

        /// <summary>
        /// Gets the foreign saveInfo offsets.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            // Exposes the offsets owned by the save info rather than a copy, so callers see the
            // same collection the parse produced.
            get { return _saveInfo.Offsets; }
        }

        /// <summary>
        /// Load this LinkRef from a stream.
        /// </summary>
        /// <param name="reader">
        /// Stream from which the data should be loaded
        /// </param>
        /// <param name="vi">
        /// The VI containing the link ref.
        /// </param>
        /// <param name="referName">
        /// The relative name
        /// </param>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // A fresh save info is built on every call, so unflattening the same link ref twice
            // replaces the earlier offsets instead of merging them.
            this._saveInfo = new ActiveXLinkSaveInfo(this.ErrorLog);
            this._saveInfo.Unflatten(reader, vi, referName);
  
            // Returning this lets the caller chain the loaded link ref without a second lookup.
            return this;
        }
    }

}
