/*
 * Abstract subtype of HeapToGInterfaceRef with no members; HeapToXControlInterfaceRef derives from
 * it.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    internal abstract class HeapToXInterfaceRef : HeapToGInterfaceRef
    {
    }
}
