using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Design
{
    // Written new (the older generation's form stands in 094's DesignerNodeHelpers): 341's drag-drop policy finds the
    // designer parent under the pointer.
    public static partial class DesignerNodeHelpers
    {
        /// <summary>
        /// Walks from a visual up the visual tree to the first visible designer parent: the visual, or its view model (its
        /// data context), that is an <see cref="IDesignerParent"/>.
        /// </summary>
        /// <param name="toTest">The visual to start from.</param>
        /// <param name="interactive">Whether the parent must also take input now (be hit-test visible).</param>
        /// <returns>The designer parent with its designer, or null when none stands above the visual.</returns>
        public static DesignerParentInfo GetDesignerParent(FrameworkElement toTest, bool interactive)
        {
            DependencyObject current = toTest;
            while (current != null)
            {
                var element = current as FrameworkElement;
                var parent = current as IDesignerParent ?? element?.DataContext as IDesignerParent;
                if (parent != null && element != null && element.IsVisible && (!interactive || element.IsHitTestVisible))
                {
                    return new DesignerParentInfo(parent, element.GetValue(DesignerEditControl.DesignerProperty) as DesignerEditControlViewModel);
                }
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return null;
        }
    }
}
