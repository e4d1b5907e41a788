using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the panel a diagram's elements are placed on in the designer; it marks the junctions of the diagram's
    // wires (joints where three or more segments meet) with dots, unless a diagram turns them off (341's system diagram
    // canvas does, for every diagram canvas).

    /// <summary>
    /// The panel a diagram's elements are placed on.
    /// </summary>
    public class DiagramCanvas : Canvas
    {
        private const double JunctionDotRadius = 2.5;

        /// <summary>Gets or sets whether diagram canvases mark the junctions of wires with dots.</summary>
        public static bool DrawJunctionDots { get; set; } = true;

        /// <summary>Gets the diagram the canvas shows (the element of its data context), or null.</summary>
        public Diagram Diagram => (DataContext as IElementViewModel)?.Element as Diagram;

        /// <inheritdoc />
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            var diagram = Diagram;
            if (!DrawJunctionDots || diagram == null)
            {
                return;
            }
            foreach (var joint in diagram.Wires.SelectMany(wire => wire.Joints).Where(joint => joint.AdjacentJoints.Count() > 2))
            {
                dc.DrawEllipse(TextElement.GetForeground(this), null, new Point(joint.X, joint.Y), JunctionDotRadius, JunctionDotRadius);
            }
        }
    }
}
