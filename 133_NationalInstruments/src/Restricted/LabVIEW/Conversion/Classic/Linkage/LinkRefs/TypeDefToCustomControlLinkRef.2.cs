/*
 * Marks the typedef-to-custom-control link ref type and reuses HeapToVILinkRef behavior unchanged.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefTypeAttribute(LinkRefType.TypedefToCustomControlLinkRef)]
    class TypeDefToCustomControlLinkRef : HeapToVILinkRef
    {
    }
}
