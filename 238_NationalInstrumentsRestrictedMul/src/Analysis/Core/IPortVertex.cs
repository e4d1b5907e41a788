namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// An input or output port of an analysis graph (PortVertex).
    /// </summary>
    public interface IPortVertex : IAnalysisVertex
    {
        PortDirection Direction { get; }
    }
}
