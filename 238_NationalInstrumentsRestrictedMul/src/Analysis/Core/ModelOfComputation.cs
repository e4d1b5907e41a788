namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The kinds of a vertex's model of computation: synchronous, cyclo-static and parameterized cyclo-static dataflow.
    /// </summary>
    public enum ModelOfComputation
    {
        SDF,
        CSDF,
        PCSDF
    }
}
