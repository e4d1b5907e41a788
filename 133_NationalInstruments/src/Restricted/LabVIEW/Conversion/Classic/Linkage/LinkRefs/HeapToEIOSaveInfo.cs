namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Reporting;

    /// <summary>
    /// A class representing an ElementInteractionSaveInfo
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol="HeapToEIOSaveInfo")]
    internal class HeapToEIOSaveInfo : HeapToEIOSaveInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HeapToEIOSaveInfo"/> class. 
        /// </summary>
        public HeapToEIOSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }
    }
}
