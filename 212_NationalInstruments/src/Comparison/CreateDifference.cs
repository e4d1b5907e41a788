namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Makes the difference description of an <see cref="ArtificialPropertySymbol"/> from the values on both sides.
    /// </summary>
    public delegate ArtificialPropertyDifferenceDescription CreateDifference(CompareResult ownerResult, object source, object target, DifferenceTypes types);
}
