namespace NationalInstruments.Dfir
{
    /// <summary>
    /// LastValue is zero, so an unset tunnel mode means last value.
    /// </summary>
    public enum TunnelMode
    {
        LastValue = 0,
        AutoIndexing = 1,
        Concatenating = 2,
        // Named by 351's primitives, nodes and DFIR builders (the VI model's terminals, ids and tunnels).
        ArrayMinMaxCoercion = 3,
        IndexingDisabled = 4,
        IndexingEnabled = 5,
        LoopIteration = 6,
        None = 7,
        NotATunnel = 8,
        Tunneled = 9,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        Auto = 10,
        Default = 11,
        Conditional = 12,
        lvVariantPassOldDataAfterDeinit = 13,
        // Named by 263's matrix multiply for its loops' plain tunnels (next free value, number not in the tree)
        Simple = 14,
    }
}
