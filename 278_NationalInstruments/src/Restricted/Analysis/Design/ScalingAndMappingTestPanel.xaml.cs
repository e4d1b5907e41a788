/*
 * Gives the scaling and mapping test panel its behaviour: the constructor builds a view model
 * around the panel and the composition host, sets it as the DataContext, and hands the signal
 * graph to the view model's drag-drop helper. Drags on the sliders and cursors are converted, by
 * the element's Name, into a configurable constant name, and begin/end tracking calls on the
 * preview provider bracket each drag. Cursor drags also switch the view model's IsDragging flag on
 * and off. Opening the input-signal dropdown rebuilds its items.
 */
using NationalInstruments.Composition;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for ScalingAndMappingTestPanel.xaml
    /// </summary>
    public partial class ScalingAndMappingTestPanel : Border
    {
        public ScalingAndMappingTestPanel(ICompositionHost host)
        {
            InitializeComponent();
            // DataContext must be set before the next line, because the ViewModel property reads
            // it back through a cast and would be null otherwise.
            DataContext = new ScalingAndMappingTestPanelViewModel(this, host);
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = _graphSignal;
        }

        /// <summary>
        /// Gets the panel provider associated with the test panel.
        /// </summary>
        public ITestPanelProvider PanelProvider
        {
            get
            {
                // Returns null when the DataContext does not implement ITestPanelProvider.
                return DataContext as ITestPanelProvider;
            }
        }

        private ScalingAndMappingTestPanelViewModel ViewModel
        {
            get
            {
                return DataContext as ScalingAndMappingTestPanelViewModel;
            }
        }

        private void Slider_DragStarted(object sender, DragStartedEventArgs e)
        {
            if (sender != null)
            {
                 // The sender's Name selects the constant; an empty result means the slider has no
                 // matching constant, and no tracking is started.
                 string constantName = MapSliderOrCursorToTerminalName(((FrameworkElement)sender).Name);
                 if (!string.IsNullOrEmpty(constantName))
                 {
                     ViewModel.PreviewProvider.BeginTrackingTerminalModification(constantName);
                 }
            }
        }

        private void Slider_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (sender != null)
            {
                string constantName = MapSliderOrCursorToTerminalName(((FrameworkElement)sender).Name);
                if (!string.IsNullOrEmpty(constantName))
                {
                    // Ends the tracking begun in Slider_DragStarted for the same name, so each
                    // drag is paired as begin/end.
                    ViewModel.PreviewProvider.EndTrackingTerminalModification(constantName);
                }
            }
        }

        private void Cursor_DragStarted(object sender, DragStartedEventArgs e)
        {
            if (sender != null)
            {
                string constantName = MapSliderOrCursorToTerminalName(((CursorWithRectangle)sender).Name);
                if (!string.IsNullOrEmpty(constantName))
                {
                    ViewModel.PreviewProvider.BeginTrackingTerminalModification(constantName);
                }
            }
            // IsDragging is set even when no constant matched, so the flag follows every cursor
            // drag.
            ViewModel.IsDragging = true;
        }

        private void Cursor_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (sender != null)
            {
                string constantName = MapSliderOrCursorToTerminalName(((CursorWithRectangle)sender).Name);
                if (!string.IsNullOrEmpty(constantName))
                {
                    ViewModel.PreviewProvider.EndTrackingTerminalModification(constantName);
                }
            }
            // Cleared on completion whether or not tracking was ended, mirroring
            // Cursor_DragStarted.
            ViewModel.IsDragging = false;
        }

        /// <summary>
        /// Returns a terminal name only when the provider lists it in ConfigurableConstants;
        /// otherwise, or when PreviewProvider is null or the name is unknown, it returns
        /// string.Empty. For example, "MapScaledLowCursor" gives "scaled low" only if "scaled low"
        /// is configurable.
        /// </summary>
        private string MapSliderOrCursorToTerminalName(string sliderName)
        {
            NationalInstruments.Design.ITestPanelDiagramPreviewProvider viewModel = ViewModel.PreviewProvider;
            if (viewModel != null)
            {
                switch (sliderName)
                {
                    case "ScaleSlider":
                        if (viewModel.ConfigurableConstants.Contains("scale"))
                            return "scale";
                        break;

                    case "OffsetSlider":
                        if (viewModel.ConfigurableConstants.Contains("offset"))
                            return "offset";
                        break;

                    // The Normalize and Map cursors share the same constant, so either one edits
                    // "scaled low".
                    case "NormalizeScaledLowCursor":
                    case "MapScaledLowCursor":
                        if (viewModel.ConfigurableConstants.Contains("scaled low"))
                            return "scaled low";
                        break;

                    case "NormalizeScaledHighCursor":
                    case "MapScaledHighCursor":
                         if (viewModel.ConfigurableConstants.Contains("scaled high"))
                             return "scaled high";
                        break;

                    case "PreScaledLowCursor":
                        if (viewModel.ConfigurableConstants.Contains("pre-scaled low"))
                            return "pre-scaled low";
                        break;

                    case "PreScaledHighCursor":
                        if (viewModel.ConfigurableConstants.Contains("pre-scaled high"))
                            return "pre-scaled high";
                        break;
                }
            }

            return string.Empty;
        }

        //Populates dropdown items on open, based on potentially newly added viewers
        private void OnSignalInputDropDownOpened(object sender, EventArgs e)
        {
            ViewModel.PopulateDropDownItems();
            // Refresh makes the combo box reread its items after the view model has repopulated
            // them.
            _inputSignalsComboBox.Items.Refresh();
        }
    }
}
