/*
 * Code-behind for the preferences control. It exposes the three combo boxes declared in XAML, for
 * decimal symbol, list separator and date, so code outside the control can fill and read them.
 */
using NationalInstruments.Controls.Shell;
using System.Windows.Controls;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Interaction logic for DataExportPreferencesControl.xaml
    /// </summary>
    public partial class DataExportPreferencesControl : UserControl
    {
        public DataExportPreferencesControl()
        {
            // The getters return the XAML-named fields, which are set only once
            // InitializeComponent has run.
            InitializeComponent();
        }
        public ShellComboBox DecimalSymbolSelectorComboBox
        {
            get { return DecimalSymbolSelector; }
        }
        public ShellComboBox ListSeparatorSelectorComboBox
        {
            get { return ListSeparatorSelector; }
        }
        public ShellComboBox DateSelectorComboBox
        {
            get { return DateSelector; }
        }
    }
}
