/*
 * Names two traversal orders: node before, or after, its children.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types
{
    public enum TraverseOrder
    {
        Preorder,
        Postorder,
    }
}
