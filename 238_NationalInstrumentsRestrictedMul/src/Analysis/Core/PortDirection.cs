namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The direction of a graph's port vertex.
    /// </summary>
    public enum PortDirection
    {
        None,
        Input,
        Output
    }
}
