namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// The status of a compare view (the compare document's ViewStatus; nothing in the tree names a value yet).
    /// </summary>
    public enum CompareViewStatus
    {
    }
}
