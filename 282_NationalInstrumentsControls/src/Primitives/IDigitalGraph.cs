// Written new: declared nowhere in the tree; the digital and mixed graphs implement it; 351 names it in NationalInstruments.Controls.Primitives.

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A graph that holds a digital axis.
    /// </summary>
    public interface IDigitalGraph : IRenderableGraph<Rendering.DigitalPlotRendererPair>
    {
        DigitalAxis DigitalAxis { get; }
    }
}
