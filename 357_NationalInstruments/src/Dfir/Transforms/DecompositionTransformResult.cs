namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Only DidNotDecompose is zero; any nonzero result means decomposition happened.
    /// </summary>
    public enum DecompositionTransformResult
    {
        DidNotDecompose = 0,
        DecomposedIntoSameDiagram = 1,
        DecomposedIntoNewStructure = 2,

        // Named by the common model's member property decomposition: the node was decomposed in place.
        Decomposed = DecomposedIntoSameDiagram,

        // Named by 351's UDR property node decomposition, as the common model's names above: Successful, the node was
        // decomposed in place (into case structures on its diagram); Unsuccessful, it was not decomposed.
        Successful = DecomposedIntoSameDiagram,
        Unsuccessful = DidNotDecompose,

        // Named by 316's split of static and instance .NET property nodes, as Successful and Unsuccessful above.
        Success = DecomposedIntoSameDiagram,
        NoDecomposition = DidNotDecompose,

        // Named by 316's .NET property node decomposition, as Success and NoDecomposition above.
        SomethingDecomposed = DecomposedIntoSameDiagram,
        NothingDecomposed = DidNotDecompose,
    }
}
