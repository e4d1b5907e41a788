using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using System.Windows.Interactivity;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// A behavior that makes the ShellComboBox popup width wide enough to fit potential contents.
    /// </summary>
    public class ShellComboBoxWideAsContentsBehavior : Behavior<ShellComboBox>
    {
        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += OnLoaded;
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= OnLoaded;
        }

        /// <summary>
        /// Loaded can fire more than once, so the width may be recomputed each time.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // If the popup doesn't exist, the attached object might not be a shell combo box
            if (!(AssociatedObject.Template.FindName("PART_Popup", AssociatedObject) is Popup popup)
                || !(popup.Child is FrameworkElement popupChild))
            {
                return;
            }

            // If there is a selected item then the child desired width is a bit wider than before we
            // unselect an item and then the popup seems to be sufficiently wide (although way is far
            // from a perfect solution).
            int oldIndex = AssociatedObject.SelectedIndex;
            // The selection is cleared only for the measurement and restored below. Each change
            // raises SelectionChanged.
            AssociatedObject.SelectedIndex = -1;
            popupChild.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

            // Only adjust the width if the popup is wider than the content. 
            if (AssociatedObject.ActualWidth < popupChild.DesiredSize.Width - 4)
            {
                AssociatedObject.Width = popupChild.DesiredSize.Width + 15;
            }
            AssociatedObject.SelectedIndex = oldIndex;
        }
    }
}
