using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Combo box behavior which grows to the width of the items.
    /// </summary>
    public class ShellComboBoxWideAsContentsBehavior : Behavior<ShellComboBox>
    {
        /// <summary>
        /// Subscribes to the Loaded event of the associated combo box.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += OnLoaded;
        }

        /// <summary>
        /// Unsubscribes from the Loaded event of the associated combo box.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // When the template has no PART_Popup, or the popup has no child, the width is left as
            // it is.
            FrameworkElement childPanel = (AssociatedObject.Template.FindName("PART_Popup", AssociatedObject) as Popup)?.Child as FrameworkElement;
            if (childPanel == null)
            {
                return;
            }
            int selectedIndex = AssociatedObject.SelectedIndex;
            AssociatedObject.SelectedIndex = -1;
            // Measuring with unbounded space gives the natural width of the item list.
            childPanel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // The box widens only when the list is more than 4 wider than the box, and then adds
            // 15. For example, a width of 100 and a list of 120 gives 135. An unset (NaN) Width
            // never compares as smaller, so it is never widened.
            if (AssociatedObject.ActualWidth < childPanel.DesiredSize.Width - 4)
            {
                AssociatedObject.Width = childPanel.DesiredSize.Width + 15;
            }
            AssociatedObject.SelectedIndex = selectedIndex;
        }
    }
}
