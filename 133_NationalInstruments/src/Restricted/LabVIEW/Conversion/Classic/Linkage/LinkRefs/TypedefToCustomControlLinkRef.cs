namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents an TypedefToCustomControlLinkRef object
    /// </summary>
    [LinkRefType(LinkRefType.TypedefToCustomControlLinkRef)]
    internal class TypedefToCustomControlLinkRef : HeapToVILinkRef
    {
    }
}
