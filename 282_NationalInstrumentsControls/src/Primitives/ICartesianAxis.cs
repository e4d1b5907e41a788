// Written new: declared nowhere in the tree; Axis implements it; the Cartesian graphs, plots and their helpers read an axis through it (351 names it in NationalInstruments.Controls.Primitives).
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// An axis of a Cartesian graph.
    /// </summary>
    public interface ICartesianAxis : IScale
    {
        Orientation Orientation { get; set; }
        RelativeLocation Location { get; set; }
        RangeScaleKind ScaleKind { get; set; }
        RangeAdjuster Adjuster { get; set; }
        GridLines MajorGridLines { get; set; }
    }
}
