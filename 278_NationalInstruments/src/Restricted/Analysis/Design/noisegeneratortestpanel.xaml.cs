/*
 * Code-behind for the noise generator test panel. It creates the view model, copies the view
 * model's command bindings onto the panel, and turns slider and noise-cursor drags into begin and
 * end tracking calls on the preview provider. Each slider is tied to one fixed terminal name. The
 * noise cursor picks amplitude or standard deviation from the noise type. Graph mouse events and
 * cursor moves are turned into relative positions or vertical ranges and passed to the view
 * model's Core methods.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for NoiseGeneratorTestPanel.xaml
    /// </summary>
    public partial class NoiseGeneratorTestPanel : Border
    {
        // View model of the panel.
        private NoiseGeneratorTestPanelViewModel ViewModel => (NoiseGeneratorTestPanelViewModel) DataContext;

        /// <summary>
        /// This is read through the view model on every call and may be null. Every tracking
        /// handler below checks for null and skips tracking when there is no provider.
        /// </summary>
        private ITestPanelDiagramPreviewProvider PreviewProvider => ViewModel.PreviewProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="NoiseGeneratorTestPanel"/> class
        /// </summary>
        /// <param name="host">Compositional host.</param>
        public NoiseGeneratorTestPanel(ICompositionHost host)
        { 
            InitializeComponent();
            DataContext = new NoiseGeneratorTestPanelViewModel(this, host);
            // The view model's command bindings are added to the panel's own collection so that
            // the panel handles those commands. Each entry is cast with as, so it is expected to
            // be a CommandBinding.
            foreach (var binding in ((NoiseGeneratorTestPanelViewModel)DataContext).CommandBindings)
            {
                this.CommandBindings.Add(binding as CommandBinding);
            }
        }

        /// <summary>
        /// Gets a value indicating the panel's DataContext
        /// </summary>
        public ITestPanelProvider PanelProvider => DataContext as ITestPanelProvider;

        private void DurationSlider_DragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                // The duration slider edits the samples terminal. The end call in
                // DurationSlider_DragCompleted must use the same name to close this tracking
                // session.
                PreviewProvider.BeginTrackingTerminalModification("samples");
            }
        }

        private void DurationSlider_DragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("samples");
            }
        }

        private void SamplingRateSlider_DragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                // Sampling rate drags track the sample rate terminal and are closed by the
                // matching call in SamplingRateSlider_DragCompleted.
                PreviewProvider.BeginTrackingTerminalModification("sample rate");
            }
        }

        private void SamplingRateSlider_DragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("sample rate");
            }
        }

        private void AmplitudeSlider_DragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                // The amplitude slider and the uniform-noise cursor drag both track the same
                // amplitude terminal.
                PreviewProvider.BeginTrackingTerminalModification("amplitude");
            }
        }

        private void AmplitudeSlider_DragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("amplitude");
            }
        }

        private void StandardDeviationSlider_DragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                // The standard deviation slider and the Gaussian-noise cursor drag both track the
                // standard deviation terminal.
                PreviewProvider.BeginTrackingTerminalModification("standard deviation");
            }
        }

        private void StandardDeviationSlider_DragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("standard deviation");
            }
        }

        private void GraphOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            //update the mouse position. 
            if (sender is Graph graph)
            {
                // The mouse position is first taken relative to the plot area and then converted
                // to relative coordinates, which is the form GraphOnMouseMoveCore receives.
                Point mouseCanvasPosition = graph.ScreenToRelative(graph.GetPlotAreaPosition(mouseEventArgs));
                ViewModel.GraphOnMouseMoveCore(mouseCanvasPosition);
            }
        }

        private void GraphOnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            // No position is passed here; the view model is only told that the mouse has left the
            // graph.
            ViewModel.GraphOnMouseLeaveCore();
        }

        private void NoiseHandlerOnDragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                // Uniform white noise maps to amplitude and Gaussian noise maps to standard
                // deviation, so the cursor drag tracks the terminal for the current noise type.
                PreviewProvider.BeginTrackingTerminalModification(ViewModel.IsUniformWhiteNoise ? "amplitude" : "standard deviation");
            }

            // The view model is notified whether or not a preview provider exists.
            ViewModel.MouseInteractionHandlerOnDragStartedCore();
        }

        private void NoiseHandlerOnDragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                // This must name the same terminal as NoiseHandlerOnDragStarted, and it gets that
                // name by reading IsUniformWhiteNoise the same way.
                PreviewProvider.EndTrackingTerminalModification(ViewModel.IsUniformWhiteNoise ? "amplitude" : "standard deviation");
            }

            ViewModel.MouseInteractionHandlerOnDragCompletedCore();
        }

        private void NoiseHandlerOnDragMove(object sender, EventArgs e)
        {
            //Update the slider to the noise handler ranges.
            var range = (Range<Double>) ((RangeCursorWithEvents) sender).ActualVerticalRange;
            // The sender must be a RangeCursorWithEvents whose ActualVerticalRange holds a
            // Range<Double>, or the casts throw.
            ViewModel.NoiseHandlerOnDragMoveCore(range);
        }

        // ShellComboBox.DropDownOpened doesn't automatically scroll the selected item to view, hence forcibly moving 
        // the current to last so the selected item becomes visible.
        private void DurationUnitSelectorOpened(object sender, EventArgs e)
        {
            // Only a ShellComboBox sender is handled. Any other sender leaves the drop-down as it
            // opened.
            if (sender is ShellComboBox shellComboBox)
            {
                shellComboBox.Items.MoveCurrentToLast();
            }
        }
    }
}
