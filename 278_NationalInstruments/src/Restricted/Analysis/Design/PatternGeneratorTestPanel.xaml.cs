/*
 * Handles the panel's mouse, cursor and slider events and passes them to a view model that the
 * constructor creates as the DataContext. Entering and leaving the graph shows and hides the
 * cursor. Each drag start and drag end calls BeginTrackingTerminalModification and
 * EndTrackingTerminalModification with the same terminal name, so every edit is bracketed on the
 * diagram preview. Each handler skips the provider calls when the provider is null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.VI.Design;
using MultiPlotCursor = NationalInstruments.Controls.MultiPlotCursor;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// TestPanel for the ramp pattern primitives
    /// </summary>
    public partial class PatternGeneratorTestPanel : Border
    {
        /// <summary>
        /// Casts DataContext directly, so it throws InvalidCastException if DataContext is replaced
        /// with an object of another type.
        /// </summary>
        private PatternGeneratorTestPanelViewModel ViewModel
        {
            get { return (PatternGeneratorTestPanelViewModel)DataContext; }
        }

        /// <summary>
        /// May be null, which is why every handler below checks it before use.
        /// </summary>
        private ITestPanelDiagramPreviewProvider PreviewProvider
        {
            get { return ViewModel.PreviewProvider; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PatternGeneratorTestPanel(ICompositionHost host)
        {
            // Loads the XAML first, so the view model receives a panel whose named elements
            // already exist.
            InitializeComponent();
            DataContext = new PatternGeneratorTestPanelViewModel(this, host);
        }

        /// <summary>
        /// The test panel provider of this TestPanel
        /// </summary>
        public ITestPanelProvider PanelProvider { get { return DataContext as ITestPanelProvider; } }

        #region Event Callbacks

        private void OnGraphMouseEnter(object sender, MouseEventArgs mouseEventArgs)
        {
            // The cursor is shown only while the mouse is over the graph.
            ViewModel.IsCursorHidden = false;
        }

        private void OnGraphMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            ViewModel.IsCursorHidden = true;
        }

        private void OnCursorDragStarted(object sender, DragStartedEventArgs e)
        {
            // The axis stays fixed for the whole drag and is released only in
            // OnCursorDragCompleted.
            ViewModel.IsVerticalAxisFixed = true;
            if ((sender != null) && (PreviewProvider != null))
            {
                // Tracking happens only when both "start" and "end" are configurable; otherwise
                // the cursor still moves but no terminal edit is bracketed.
                if (PreviewProvider.ConfigurableConstants.Contains("start") && PreviewProvider.ConfigurableConstants.Contains("end"))
                {
                    // A cursor named "_startCursor" maps to "start"; any other cursor maps to
                    // "end".
                    PreviewProvider.BeginTrackingTerminalModification(((sender as CursorWithRectangle).Name.Equals("_startCursor") ? "start" : "end"));
                }
            }
        }

        private void OnCursorDragCompleted(object sender, DragCompletedEventArgs e)
        {
            ViewModel.IsVerticalAxisFixed = false;
            if ((sender != null) && (PreviewProvider != null))
            {
                if (PreviewProvider.ConfigurableConstants.Contains("start") && PreviewProvider.ConfigurableConstants.Contains("end"))
                {
                    // The cursor name is mapped the same way as in OnCursorDragStarted, so this
                    // call closes the tracking that the drag start opened.
                    PreviewProvider.EndTrackingTerminalModification(((sender as CursorWithRectangle).Name.Equals("_startCursor") ? "start" : "end"));
                }
            }
        }

        /// <summary>
        /// Brackets the duration slider drag as one modification of the "samples" terminal.
        /// </summary>
        private void DurationSlider_DragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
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

        /// <summary>
        /// The sampling rate slider edits the "dt" terminal.
        /// </summary>
        private void SamplingRateSlider_DragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.BeginTrackingTerminalModification("dt");
            }
        }

        private void SamplingRateSlider_DragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("dt");
            }
        }

        /// <summary>
        /// The increment slider edits the "increment" terminal and is paired with
        /// IncrementSlider_DragCompleted.
        /// </summary>
        private void IncrementSlider_DragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.BeginTrackingTerminalModification("increment");
            }
        }

        private void IncrementSlider_DragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("increment");
            }
        }
        #endregion
    }
}
