/*
 * Reads an XNode's link to an external function. The whole read goes through a
 * XNodeToExternalFunctionLinkSaveInfo, which ObjectIds also reads from. After the base
 * external-function save info, a linkage name is read only when the base returns offset zero.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a XNodeToExternalFunctionLinkRef
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/XNodeToVILinkRef.cpp#3", Symbol = "XNodeToExternalFunctionLinkRef")]
    [LinkRefType(LinkRefType.XNodeToExternalFuncLinkRef)]
    internal class XNodeToExternalFunctionLinkRef : HeapNamedLinkRef, IOffsetList
    {
        #region Properties

        /// <summary>
        ///     Gets a list of object ids.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            // Takes the offsets from SaveInfo, so Unflatten must run first. Before that, SaveInfo
            // is null.
            get
            {
                return this.SaveInfo.Offsets;
            }
        }

        /// <summary>
        /// Set only by Unflatten, which replaces it on each call.
        /// </summary>
        public XNodeToExternalFunctionLinkSaveInfo SaveInfo { get; private set; }

        #endregion

        /// <summary>
        /// Does not call base.Unflatten. The save info does all the reading from the stream.
        /// </summary>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            this.SaveInfo = new XNodeToExternalFunctionLinkSaveInfo(this.ErrorLog);
            this.SaveInfo.Unflatten(reader, vi, referName);
            return this;
        } 
    }
    /// <summary>
    ///     Represents a XNodeToExternalFuncLinkSaveInfo
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/XNodeToVILinkRef.cpp#3", Symbol = "XNodeToExternalFuncLinkSaveInfo")]
    internal class XNodeToExternalFunctionLinkSaveInfo : ExternalFunctionLinkSaveInfo
    {
        /// <summary>
        /// Stays null when the base read returns a nonzero offset.
        /// </summary>
        public string LinkageName
        {
            get;
            set;
        }

        public XNodeToExternalFunctionLinkSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        /// <summary>
        /// Passes the base offset back unchanged whichever branch runs.
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int offset = base.Unflatten(reader, vi, referName);

            // For example, an offset of 0 causes the long string to be read. Any other offset
            // leaves the reader where the base left it, and LinkageName keeps its previous value.
            if (offset == 0)
            {
                LinkageName = reader.ReadLongString();
            }

            return offset;
        }
    }

}
