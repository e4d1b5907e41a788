using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Design
{
    // Written new: the bounds 288's data viewer view prints.
    public static partial class DesignerSurfaceProperties
    {
        /// <summary>Gets the bounds a visual needs to show all its content: its own size and its descendants' bounds.</summary>
        /// <param name="element">The visual.</param>
        /// <returns>The bounds, in the visual's coordinates.</returns>
        public static Rect GetNeededBounds(FrameworkElement element)
        {
            var bounds = new Rect(0, 0, element.ActualWidth, element.ActualHeight);
            var descendants = VisualTreeHelper.GetDescendantBounds(element);
            if (!descendants.IsEmpty)
            {
                bounds.Union(descendants);
            }
            return bounds;
        }
    }
}
