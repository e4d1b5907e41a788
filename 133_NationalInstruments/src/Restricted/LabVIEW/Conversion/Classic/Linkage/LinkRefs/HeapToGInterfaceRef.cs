/*
 * Abstract HeapLinkRef subtype with no members; HeapToXInterfaceRef derives from it.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    internal abstract class HeapToGInterfaceRef : HeapLinkRef
    {
    }
}
