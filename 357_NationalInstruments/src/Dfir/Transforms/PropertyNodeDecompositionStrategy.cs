namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Returned by IPropertyNodeDecomposition.Strategy; AllAtOnce is the zero default.
    /// </summary>
    public enum PropertyNodeDecompositionStrategy
    {
        AllAtOnce = 0,
        OneAtTheTime = 1,
        ReadsOrWrites = 2,
        ReadsOrIndividualWrites = 3,

        // Named by the common model's member property decomposition: the whole node is always decomposed at once.
        Always = AllAtOnce,

        // Named by 351's UDR property node decomposition (number not in the tree; nothing reads a decomposition's strategy).
        DecomposeWhenPropertyItemsFaulted = 4,

        // Named by 316's split of static and instance .NET property nodes and its .NET property node decomposition: each
        // takes the whole node at once (the splitter has no rule for other values).
        Legacy = AllAtOnce,
        DecomposeUnsupportedPropertyPath = AllAtOnce,
    }
}
