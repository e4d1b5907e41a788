using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Amplitude Measurements Test Panel View
    /// </summary>
    public partial class AmplitudeMeasurementsTestPanel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AmplitudeMeasurementsTestPanel"/> class.
        /// </summary>
        /// <param name="host">ICompositionHost instance</param>
        public AmplitudeMeasurementsTestPanel(ICompositionHost host)
        {
            InitializeComponent();
            // The DataContext must be set before the next line, because ViewModel casts it and
            // would fail while it is null.
            DataContext = new AmplitudeMeasurementsTestPanelViewModel(this, host);
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = this._graphPreview;
        }

        /// <summary>
        /// Retrieves the test panel provider
        /// </summary>
        public ITestPanelProvider PanelProvider
        {
            // An "as" cast is used here, so this returns null if DataContext is not an
            // ITestPanelProvider, while ViewModel would throw instead.
            get { return DataContext as ITestPanelProvider; }
        }

        /// <summary>
        /// Returns the DataContext of the AmplitudeMeasurementsTestPanel.
        /// </summary>
        private AmplitudeMeasurementsTestPanelViewModel ViewModel
        {
            get { return (AmplitudeMeasurementsTestPanelViewModel)DataContext; }
        }

        /// <summary>
        /// Sets available Signal input combobox entries when its dropdown is opened
        /// </summary>
        void OnSignalInputDropDownOpened(object sender, EventArgs e)
        {
            // The items are rebuilt on every open so the list reflects signals available now; the
            // refresh redraws the ring, which would otherwise show stale entries.
            ViewModel.PopulateDropDownItems();
            this._inputSignalsComboBox.Items.Refresh();
        }
    }
}
