using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// OLEVariant is a ddo category for a control that can contain a variant or display the name 
    /// of a Variant public property
    /// </summary>
    [ClassID(ClassID.OleVariant)]
    public class OleVariant : DataDisplay
    {
        // The data format of the primitive should be a variant.

    }
}
