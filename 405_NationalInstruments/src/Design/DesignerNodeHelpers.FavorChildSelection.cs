using System.Windows;

namespace NationalInstruments.Design
{
    // Written new: whether the element under a visual prefers its children, which part 318's panel edit control asks
    // before it drops a free label where the user double-clicked.
    public static partial class DesignerNodeHelpers
    {
        /// <summary>Gets whether the element a visual shows (its data context's view model) looks at its children
        /// before itself; false for a visual of no element.</summary>
        /// <param name="visual">The visual.</param>
        /// <returns>Whether its element favors child selection.</returns>
        public static bool GetFavorChildSelection(FrameworkElement visual)
        {
            return (visual?.DataContext as ElementViewModel)?.FavorChildSelection == true;
        }
    }
}
