namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// The way a simulated rotate moves its bits (written from its callers).
    /// </summary>
    public enum BehavioralSimulationBitShiftDirection
    {
        Left,
        Right
    }
}
