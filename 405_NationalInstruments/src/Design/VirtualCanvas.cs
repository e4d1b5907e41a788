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

        /// <summary>Releases the canvas's children when their element leaves (267's and 341's view models call it on
        /// removal): each child made by a virtual child gives its view up, and the canvas is emptied.</summary>
        public void ClearVirtualChildren()
        {
            foreach (var child in System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<FrameworkElement>(Children)))
            {
                (child.DataContext as IVirtualChild)?.DisposeView();
            }
            Children.Clear();
        }
    }
}
