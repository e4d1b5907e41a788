using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for WaveGeneratorTestPanel.xaml
    /// </summary>
    public partial class WaveGeneratorTestPanel
    {
        private WaveGeneratorTestPanelViewModel ViewModel
        {
            // DataContext is set to the view model in the constructor; reading this property
            // before that point would fail the cast.
            get { return (WaveGeneratorTestPanelViewModel)DataContext; }
        }

        private ITestPanelDiagramPreviewProvider PreviewProvider => ViewModel.PreviewProvider;

        public WaveGeneratorTestPanel(ICompositionHost host)
        {
            InitializeComponent();
            DataContext = new WaveGeneratorTestPanelViewModel(this, host);
            // Command bindings from the view model are copied onto the panel so that commands
            // routed to this element, such as undo, reach the view model.
            foreach (var commandBinding in (DataContext as WaveGeneratorTestPanelViewModel).CommandBindings)
            {
                CommandBindings.Add(commandBinding as CommandBinding);
            }
        }

        #region Properties

        public ITestPanelProvider PanelProvider => DataContext as ITestPanelProvider;

        #endregion

        #region Event Handler

        //So engineers can press Ctrl + Z to revert to the previous modification recorded.
        private void DurationSlider_DragStarted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.BeginTrackingTerminalModification("samples");
        }

        private void DurationSlider_DragCompleted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.EndTrackingTerminalModification("samples");
        }

        //So engineers can press Ctrl + Z to revert to the previous modification recorded.
        private void SamplingRateSlider_DragStarted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.BeginTrackingTerminalModification("sample rate");
        }

        private void SamplingRateSlider_DragCompleted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.EndTrackingTerminalModification("sample rate");
        }

        //So engineers can press Ctrl + Z to revert to the previous modification recorded.
        private void FrequencySlider_DragStarted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.BeginTrackingTerminalModification("frequency");
        }

        private void PhaseInSlider_DragCompleted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.EndTrackingTerminalModification("phase in");
        }

        //So engineers can press Ctrl + Z to revert to the previous modification recorded.
        private void PhaseInSlider_DragStarted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.BeginTrackingTerminalModification("phase in");
        }

        private void FrequencySlider_DragCompleted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.EndTrackingTerminalModification("frequency");
        }

        /// <summary>
        /// Begin/End tracking pairs are keyed by terminal name, so each pair of handlers must use
        /// the same string, here "amplitude".
        /// </summary>
        private void AmplitudeTextBox_EditStarted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.BeginTrackingTerminalModification("amplitude");
        }

        /// <summary>
        /// Handles both LostKeyboardFocus and PreviewMouseUp, so End can be called more than once
        /// for a single Begin.
        /// </summary>
        private void AmplitudeTextBox_EditCompleted(object sender, EventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.EndTrackingTerminalModification("amplitude");
        }

        private void GraphOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            if (sender is Graph graph)
            {
                // The mouse position is converted to coordinates relative to the plot area before
                // the view model handles it.
                Point positionInGraph = graph.ScreenToRelative(graph.GetPlotAreaPosition(mouseEventArgs));
                ViewModel.GraphOnMouseMoveCore(positionInGraph);
            }
        }

        private void GraphOnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            ViewModel.GraphOnMouseLeaveCore();
        }

        private void PeriodicWaveHandlerOnDragStared(object sender, EventArgs args)
        {
            // The hard cast assumes the cursor always raises this event with
            // RangeCursorDragEventArgs.
            RangeCursorMouseInteractionAreas interactionArea = (args as RangeCursorDragEventArgs).InteractionArea;

            // A drag on the border starts no tracking and leaves the handler state unchanged.
            if (RangeCursorMouseInteractionAreas.Border == interactionArea)
            {
                return;
            }
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
            {
                switch (interactionArea)
                {
                    case RangeCursorMouseInteractionAreas.Bottom:
                    case RangeCursorMouseInteractionAreas.Top:
                        PreviewProvider.BeginTrackingTerminalModification("amplitude");
                        break;
                    case RangeCursorMouseInteractionAreas.Right:
                        PreviewProvider.BeginTrackingTerminalModification("frequency");
                        break;
                    // Dragging the body moves both offset and phase, so both terminals are
                    // tracked.
                    case RangeCursorMouseInteractionAreas.Fill:
                        PreviewProvider.BeginTrackingTerminalModification("offset");
                        PreviewProvider.BeginTrackingTerminalModification("phase in");
                        break;
                }
            }
            // The duty cycle handle is hidden while the signal cursor is being dragged.
            ViewModel.ShowDutyCycleHandler = false;
            ViewModel.MouseInteractionHandlerOnDragStartedCore();
        }

        private void PeriodicWaveHandlerOnDragCompleted(object sender, EventArgs args)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
            {
                // End is called for every terminal the drag could have started, whichever area was
                // actually used.
                PreviewProvider.EndTrackingTerminalModification("amplitude");
                PreviewProvider.EndTrackingTerminalModification("frequency");
                PreviewProvider.EndTrackingTerminalModification("phase in");
                PreviewProvider.EndTrackingTerminalModification("offset");
                PreviewProvider.EndTrackingTerminalModification("phase in");
            }
            ViewModel.MouseInteractionHandlerOnDragCompletedCore();
        }

        private void DutyCycleHandlerOnDragStared(object sender, DragStartedEventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.BeginTrackingTerminalModification("duty cycle");

            // Only one handle stays visible during a drag, here the duty cycle handle.
            ViewModel.ShowSignalHandler = false;
            ViewModel.ShowDutyCycleHandler = true;
            ViewModel.MouseInteractionHandlerOnDragStartedCore();
        }

        private void DutyCycleHandlerOnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // In order to preview changes, we need to "mark" all test panel changes since we may be forcing a preview rebuild
            // so that we can undo them when the user has completed the drag operation
            if (PreviewProvider != null)
                PreviewProvider.EndTrackingTerminalModification("duty cycle");

            ViewModel.MouseInteractionHandlerOnDragCompletedCore();
        }

        private void PeriodicWaveHandlerOnDragMove(object sender, EventArgs args)
        {
            //the current vertical & horizontal ranges
            Range<double> verticalRange = (Range<double>)((RangeCursorWithEvents)sender).ActualVerticalRange;
            Range<double> horizontalRange = (Range<double>)((RangeCursorWithEvents)sender).ActualHorizontalRange;

            RangeCursorMouseInteractionAreas interactionArea = (args as RangeCursorDragEventArgs).InteractionArea;

            ViewModel.PeriodicWaveHandlerOnDragMoveCore(horizontalRange, verticalRange, interactionArea);
        }

        private void DutyCycleCursorOnDragMove(object sender, EventArgs e)
        {
            ViewModel.DutyCycleCursorOnDragMoveCore();
        }


        private void DurationUnitSelectorOpened(object sender, EventArgs e)
        {
            // Moving the current item to the last one when the list opens, presumably so the last
            // duration unit is selected.
            var items = (sender as ShellComboBox)?.Items;
            if (items != null)
                items.MoveCurrentToLast();
        }

        #endregion
    }
}
