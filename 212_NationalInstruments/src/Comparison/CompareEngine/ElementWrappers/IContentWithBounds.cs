namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Marks the wrappers of contents that have bounds on a diagram (nodes, border nodes, wires, diagrams).
    /// </summary>
    public interface IContentWithBounds
    {
    }
}
