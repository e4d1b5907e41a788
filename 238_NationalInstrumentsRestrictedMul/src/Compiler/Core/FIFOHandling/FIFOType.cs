namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling
{
    /// <summary>
    /// Whether a channel's FIFO has a fixed depth (written from its callers).
    /// </summary>
    public enum FIFOType
    {
        Bounded,
        Unbounded
    }
}
