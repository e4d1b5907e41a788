// Written new: declared nowhere in the tree; the members are the ones the graph children use.

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the layer of a graph child relative to the plots.
    /// </summary>
    public enum GraphLayerPosition
    {
        BelowPlots,
        AbovePlots
    }
}
