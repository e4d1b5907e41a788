// Written new: declared nowhere in the tree; ChildPlotObserver implements it.

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A plot that belongs to another plot (the signals of a digital plot).
    /// </summary>
    public interface IChildPlot : IPlot
    {
        IGraph GraphParent { get; }
        IPlot PlotParent { get; }
    }
}
