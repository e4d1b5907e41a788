using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (no part holds it; the visual definition edit control reads it when it saves its scroll offset): a
    /// designer's panel that scrolls its elements itself instead of through a scroll viewer, and so tells the model
    /// offset it shows at its origin.
    /// </summary>
    public class VirtualCanvas : Canvas
    {
        /// <summary>Gets or sets the point of the model shown at the canvas's origin.</summary>
        public Point ModelOffset { get; set; }
    }
}
