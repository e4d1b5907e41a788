/*
 * Creates the correlation test panel's WPF content and binds it to a view model built from the
 * given composition host. Three combo boxes, an X input for auto mode and X and Y inputs for cross
 * mode, rebuild their items from the view model each time their drop-down opens. Each then
 * refreshes so the opened list shows the new items.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// The test panel for the Signal Correlation analysis method.  
    /// </summary>
    public partial class SignalCorrelationTestPanel : Border
    {
        /// <summary>
        /// initialize test panel
        /// </summary>
        public SignalCorrelationTestPanel(ICompositionHost host)
        {
            InitializeComponent();

            // The view model gets this panel and the host, and both properties below read it back
            // from DataContext.
            DataContext = new SignalCorrelationTestPanelViewModel(this, host);
        }

        /// <summary>
        /// Gets the PanelProvider from the view model.
        /// </summary>
        public ITestPanelProvider PanelProvider
        {
            // Null if DataContext is not a test panel provider.
            get => this.DataContext as ITestPanelProvider;
        }

        /// <summary>
        /// Gets the view model as SignalCorrelationTestPanelViewModel
        /// </summary>
        private SignalCorrelationTestPanelViewModel ViewModel => (SignalCorrelationTestPanelViewModel)this.DataContext;

        private void OnSignalXInputDropDownOpenedAuto(object sender, EventArgs e)
        {
            ViewModel.PopulateDropDownItems();
            _inputXSignalsComboBoxAuto.Items.Refresh();
        }

        private void OnSignalXInputDropDownOpenedCross(object sender, EventArgs e)
        {
            ViewModel.PopulateDropDownItems();
            _inputXSignalsComboBoxCross.Items.Refresh();
        }

        private void OnSignalYInputDropDownOpenedCross(object sender, EventArgs e)
        {
            // The Y list uses its own populate method, while both X lists share
            // PopulateDropDownItems.
            ViewModel.PopulateSignalYDropDownItems();
            _inputYSignalsComboBoxCross.Items.Refresh();
        }
    }
}
