/*
 * Code-behind for a user control whose three combo boxes are declared in markup. It exposes them
 * as read-only properties so other code can fill and read the decimal symbol, list separator and
 * date format selectors.
 */
using System.Windows;
using System.Windows.Controls;

using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataExport
{
	/// <summary>
	/// Interaction logic for DataExportPreferencesControl.xaml
	/// </summary>
	public partial class DataExportPreferencesControl : UserControl
	{
		public DataExportPreferencesControl()
		{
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
