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
        // Named by 329's communications feature set: an export the product doesn't support, kept out.
        NotSupported = Exclude,
    }
}
