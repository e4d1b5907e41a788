namespace NationalInstruments.Dfir
{
    /// <summary>
    /// None is zero; Stateless and Stateful split the reentrant cases.
    /// </summary>
    public enum Reentrancy
    {
        None = 0,
        Stateless = 1,
        Stateful = 2,
        // Named by the shared resource collections' roots, which are never reentrant: not reentrant, as None.
        NotSupported = None,
        // Named by the components' compile signatures: a signature of something no caller calls, whose reentrancy is
        // not given (neither None nor a reentrant kind).
        Unknown = 3,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        Serial = 4,
        SingleReentrant = 5,
        SubVIs = 6,
        ThreadSerialized = 7,
        // Named by 263's linear-algebra nodes: not reentrant (as None); shared and preallocated clones (next free values,
        // numbers not in the tree)
        NonReentrant = None,
        SharedClone = 8,
        Reentrant = 9,
    }
}
