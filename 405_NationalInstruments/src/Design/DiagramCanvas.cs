using System.Windows.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the panel a diagram's elements are placed on in the designer. Its switch says whether wires mark their
    // junctions (joints where three or more segments meet) with dots (WireViewModel.DrawJunctionDots, called by each
    // wire's control); a diagram may turn them off (341's system diagram canvas does, for every diagram canvas).

    /// <summary>
    /// The panel a diagram's elements are placed on.
    /// </summary>
    public class DiagramCanvas : Canvas
    {
        /// <summary>Gets or sets whether wires mark their junctions with dots.</summary>
        public static bool DrawJunctionDots { get; set; } = true;

        /// <summary>Gets the diagram the canvas shows (the element of its data context), or null.</summary>
        public Diagram Diagram => (DataContext as IElementViewModel)?.Element as Diagram;
    }
}
