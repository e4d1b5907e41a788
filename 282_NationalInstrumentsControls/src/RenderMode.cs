// Written new: declared nowhere in the tree; the members are the ones the graphs and plot areas use.

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how a graph renders its plot data.
    /// </summary>
    public enum RenderMode
    {
        Auto,
        Raster,
        Vector,
        Hardware,
        VectorAutoMode
    }
}
