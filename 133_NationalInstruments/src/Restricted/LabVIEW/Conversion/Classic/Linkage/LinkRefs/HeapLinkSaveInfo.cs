namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Reporting;

    /// <summary>
    /// A class representing offset LVLinkrefs
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapLinker.cpp#14", Symbol="HeapLinkSaveInfo")]
    internal class HeapLinkSaveInfo : OffsetLinkSaveInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HeapLinkSaveInfo"/> class. 
        /// </summary>
        public HeapLinkSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }
    }
}
