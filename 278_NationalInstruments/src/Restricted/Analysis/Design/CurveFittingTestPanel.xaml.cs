using System;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Rendering;
namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for CurveFittingTestPanel.xaml
    /// </summary>
    public partial class CurveFittingTestPanel : Border
    {
        public CurveFittingTestPanel(ICompositionHost host)
        {
            InitializeComponent();
            // The view model must be set before the graph is handed to the drag-drop helper,
            // because ViewModel reads DataContext and would fail while it is unset.
            DataContext = new CurveFittingTestPanelViewModel(this, host);
            (ViewModel.SignalInputDragDropHelper).InputSignalGraph = _inputSignalGraph;
        }

        public NationalInstruments.Design.ITestPanelProvider PanelProvider
        {
            // Returns null if the DataContext is replaced by something that is not a test panel
            // provider.
            get { return DataContext as NationalInstruments.Design.ITestPanelProvider; }
        }

        private CurveFittingTestPanelViewModel ViewModel
        {
            get { return (CurveFittingTestPanelViewModel)DataContext; }
        }
               
        /// <summary>
        /// Start and end of a slider drag are paired so the many order changes during one drag are
        /// tracked as a single terminal modification.
        /// </summary>
        private void OnPolynomialOrderSliderDragStarted(object sender, EventArgs e)
        {
            if (ViewModel.PreviewProvider != null)
            {
                ViewModel.PreviewProvider.BeginTrackingTerminalModification("polynomial order");
            }
        }
        private void OnPolynomialOrderSliderDragCompleted(object sender, EventArgs e)
        {
            if (ViewModel.PreviewProvider != null)
            {
                ViewModel.PreviewProvider.EndTrackingTerminalModification("polynomial order");
            }
        }

        private void OnSignalInputDropDownOpened(object sender, EventArgs e)
        {
            // The item list is rebuilt each time the drop-down opens, then the items are refreshed
            // so existing entries redraw with current values.
            ViewModel.PopulateDropDownItems();
            //force the combox items to update their UI
            _inputSignalsComboBox.Items.Refresh();
        }
    }

    #region Converter Class

    /// <summary>Used to convert between int32 and double</summary>
    public class Int32ToDoubleConverter : IValueConverter
    {
        /// <summary>This method Converts value from int to double.</summary>
        /// <param name="value">The value</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Return the double value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Uses the binding culture, so string input is parsed by that culture's number rules.
            return System.Convert.ToDouble(value, culture);
        }

        /// <summary>This method Converts value from double to int.</summary>
        /// <param name="value">The value</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Return the int value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert.ToInt32 rounds to the nearest integer with halves to even, so 2.5 gives 2
            // and 3.5 gives 4; values outside the Int32 range throw OverflowException.
            return System.Convert.ToInt32(value, culture);
        }
    }

    #endregion

}
