using NationalInstruments.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Controls.Shell;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using System.Windows;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Dialog for configuring available event sources.
	/// </summary>
	public partial class EventStructureConfigurationDialog : BaseWindow
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="viewModel">The viewed model.</param>
		public EventStructureConfigurationDialog(EventStructureConfigurationDialogViewModel viewModel)
		{
			InitializeComponent();
			// Set after InitializeComponent so the view model is assigned once the XAML-defined
			// elements exist.
			ViewModel = viewModel;
			string windowTitle = NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings.EventStructureViewModel_SelectEventsCommandName;
			// Title-cases the command name using invariant culture rules, so casing does not vary
			// with the user's locale.
			Title = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(windowTitle);
		}

		/// <summary>
		/// View model for the dialog.
		/// </summary>
		public EventStructureConfigurationDialogViewModel ViewModel { get; }
				
		/// <summary>
		/// OK clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnClickOkButton(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult to true marks the dialog accepted; Cancel only closes, leaving
			// the result not true.
			DialogResult = true;
			Close();
		}

		/// <summary>
		/// Cancel clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnClickCancelButton(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
