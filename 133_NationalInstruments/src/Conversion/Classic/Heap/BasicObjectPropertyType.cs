namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// The property-context heap classes the script nodes' text properties name. Value is the heap class that the
    /// other Text properties of the heap (Label, StdPixMap) give as a number.
    /// </summary>
    public enum BasicObjectPropertyType
    {
        Value = 1,
    }
}
