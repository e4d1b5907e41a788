namespace NationalInstruments.Composition
{
    /// <summary>
    /// Whether a composition filter keeps a catalog, export or directory.
    /// </summary>
    public enum FilterResult
    {
        Include = 0,
        Exclude,
        // Named by 351's test panel composition filter: an export it lets through, one it keeps out.
        DoNotBlock = Include,
        Block = Exclude,
    }
}
