namespace NationalInstruments.Restricted.MultirateDiagram
{
    /// <summary>
    /// Names this assembly to the resource loaders: the node images' paths (Editor/NodeResources/...) are found relative to
    /// it. Written from its callers, which only take its type.
    /// </summary>
    public sealed class DspDiagramResourceLocator
    {
    }
}
