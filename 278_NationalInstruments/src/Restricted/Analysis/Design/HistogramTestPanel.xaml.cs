/*
 * Code-behind for the histogram test panel. The constructor builds the XAML view, attaches a
 * HistogramTestPanelViewModel as DataContext and gives its drag-drop helper the signal graph. Drag
 * handlers bracket each slider drag with Begin/End tracking calls on the view model's
 * PreviewProvider, keyed by a terminal label. The minimum and maximum handlers also toggle
 * IsDragging.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using TPStrings = NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for HistogramTestPanel.xaml
    /// </summary>
    public partial class HistogramTestPanel
    {
        #region Construction
        /// <summary>
        /// Constructs the histogram test panel.
        /// </summary>
        /// <param name="host">Composition host.</param>
        public HistogramTestPanel(ICompositionHost host)
        {
            // Must run first so that named elements such as _graphSignal exist before they are
            // used below.
            InitializeComponent();
            DataContext = new HistogramTestPanelViewModel(this, host);
            // Must follow the DataContext assignment, because ViewModel reads DataContext.
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = _graphSignal;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the <see cref="ITestPanelProvider"/> test panel provider.
        /// </summary>
        public ITestPanelProvider PanelProvider => DataContext as ITestPanelProvider;

        #endregion

        #region Event Handlers
        private void NumberOfBinsSliderOnDragStarted(object sender, EventArgs e)
        {
            // Tracking is skipped when there is no preview provider. The Begin and End calls must
            // pass the same label string.
            if (ViewModel.PreviewProvider != null)
                ViewModel.PreviewProvider.BeginTrackingTerminalModification("number of bins");
        }

        private void NumberOfBinsSliderOnDragCompleted(object sender, EventArgs e)
        {
            if (ViewModel.PreviewProvider != null)
                ViewModel.PreviewProvider.EndTrackingTerminalModification("number of bins");
        }

        private void MaximumValueOnDragStarted(object sender, DragStartedEventArgs e)
        {
            if (ViewModel.PreviewProvider != null)
                ViewModel.PreviewProvider.BeginTrackingTerminalModification("maximum");
            // Stays true until the matching drag-completed handler clears it.
            ViewModel.IsDragging = true;
        }

        private void MaximumValueOnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (ViewModel.PreviewProvider != null)
                ViewModel.PreviewProvider.EndTrackingTerminalModification("maximum");
            ViewModel.IsDragging = false;
        }

        private void MinimumValueOnDragStarted(object sender, DragStartedEventArgs e)
        {
            if (ViewModel.PreviewProvider != null)
                ViewModel.PreviewProvider.BeginTrackingTerminalModification("minimum");
            ViewModel.IsDragging = true;
        }

        private void MinimumValueOnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (ViewModel.PreviewProvider != null)
                ViewModel.PreviewProvider.EndTrackingTerminalModification("minimum");
            ViewModel.IsDragging = false;
        }
        #endregion

        /// <summary>
        /// Throws if DataContext holds any other type. PanelProvider uses "as" instead and yields
        /// null.
        /// </summary>
        private HistogramTestPanelViewModel ViewModel => (HistogramTestPanelViewModel)DataContext;

        private void OnSignalInputDropDownOpened(object sender, EventArgs e)
        {
            ViewModel.PopulateDropDownItems();
            // Items.Refresh makes the combo box re-read the list that was just repopulated.
            _inputSignalsComboBox.Items.Refresh();
        }
    }
}
