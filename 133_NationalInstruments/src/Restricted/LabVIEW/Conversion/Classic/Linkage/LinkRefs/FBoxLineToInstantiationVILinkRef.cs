namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing LabVIEW Linkref indicating that the FBox in a Formula Box has the primitive
    /// format &lt;"Instantiation", VIGUID&gt;.  It stores an offset pointing to the HighLevelString structure
    /// that holds the VIGUID.
    /// </summary>
    /// <remarks>
    /// When the LinkRef in question is used by the schematic, it is unique to a formula box.  However,
    /// when it is used for the block diagram, there may be multiple copies of it across multiple
    /// formula boxes.
    /// </remarks>
    [LinkRefType(LinkRefType.FBoxLineToInstantiationVILinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/MathScriptLinker.cpp#5", Symbol = "FBoxLineToInstantiationVILinkRef")]
    internal class FBoxLineToInstantiationVILinkRef : HeapToVILinkRef, IOffsetList
    {
        /// <summary>
        /// Gets the foreign saveInfo offsets.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            get { return this.SaveInfo.Offsets; }
        }

        /// <summary>
        /// Gets the <see cref="HeapToVILinkSaveInfo"/>.
        /// </summary>
        public HeapToVILinkSaveInfo SaveInfo { get; private set; }

        /// <summary>
        ///  Open a new LinkRef and prepare to read it's contents from the specified stream.
        /// </summary>
        /// <param name="reader">A reader representing the stream.</param>
        /// <param name="vi">
        /// The VI being read.
        /// </param>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // No base Unflatten is called here; the save info reads the whole record itself.
            this.SaveInfo = new HeapToVILinkSaveInfo(this.ErrorLog);
            this.SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
