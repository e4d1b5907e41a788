/*
 * Abstract DataDisplay subtype tagged with the BaseReferenceNumber class ID, adding no members.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.BaseReferenceNumber)]
    public abstract class BaseReferenceNumber : DataDisplay
    {
    }
}
