namespace NationalInstruments.Composition
{
    /// <summary>
    /// Whether a composition filter keeps a catalog, export or directory.
    /// </summary>
    public enum FilterResult
    {
        Include = 0,
        Exclude,
    }
}
