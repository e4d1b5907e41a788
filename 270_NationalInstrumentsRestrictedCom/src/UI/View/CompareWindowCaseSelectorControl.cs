/*
 * A WPF control for moving between the case diagrams of a compare window or picking one from a
 * list. Its template supplies a previous button, a next button and a combo box, and
 * OnApplyTemplate wires their events to handlers. Each handler forwards to the view model found in
 * DataContext and does nothing when DataContext is not that type. A zoom level other than 1 scales
 * the whole control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.View
{
    /// <summary>
    /// UI for selecting a case frame to view for compare windows.
    /// </summary>
    public class CompareWindowCaseSelectorControl : Control
    {
        static CompareWindowCaseSelectorControl()
        {
            // Points the default style key at this type, so the theme style for it supplies the
            // template that holds the PART_ elements.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(CompareWindowCaseSelectorControl),
                new FrameworkPropertyMetadata(typeof (CompareWindowCaseSelectorControl)));
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public CompareWindowCaseSelectorControl(double zoomLevel)
        {
            // A zoom of 1 leaves the transform unset; 1.5, for example, scales both axes by 1.5
            // and changes the layout size, not just rendering.
            if (zoomLevel != 1)
            {
                LayoutTransform = new ScaleTransform
                {
                    ScaleX = zoomLevel,
                    ScaleY = zoomLevel
                };
            }
        }

        /// <summary>
        /// The associated editor
        /// </summary>
        public StackedStructureViewModelDecorator Editor
        {
            // Yields null for any other DataContext, which is why each handler checks it first.
            get { return DataContext as StackedStructureViewModelDecorator; }
        }

        /// <summary>
        /// Called once controls's visual tree is created
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Get the items that are truly necessary for operation
            var prevItem = (ButtonBase)GetTemplateChild("PART_Previous");
            var nextItem = (ButtonBase)GetTemplateChild("PART_Next");
            var selectCaseItem = (ComboBox)GetTemplateChild("PART_ComboBox");
            // Set up events
            prevItem.Click += HandlePreviousCase;
            nextItem.Click += HandleNextCase;
            // The selection is applied when the drop-down closes, not on each selection change.
            selectCaseItem.DropDownClosed += ComboBox_OnDropDownClosed;
        }

        private void HandleNextCase(object sender, RoutedEventArgs e)
        {
            if (Editor != null)
            {
                Editor.ViewNextDiagram();
            }
        }

        private void HandlePreviousCase(object sender, RoutedEventArgs e)
        {
            if (Editor != null)
            {
                Editor.ViewPreviousDiagram();
            }
        }

        private void ComboBox_OnDropDownClosed(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (Editor != null)
            {
                // SelectionBoxItem is the item shown in the closed box; if it is not a
                // DiagramViewModelDecorator, SelectedDiagram becomes null.
                Editor.SelectedDiagram = combo.SelectionBoxItem as DiagramViewModelDecorator;
            }
        }
    }
}
