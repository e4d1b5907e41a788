using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
	/// <summary>
	/// This control is the process picker. It is used as a reusable element for clients to enable users to select the process
	/// They wish to work with.
	/// </summary>
	/// <seealso cref="NationalInstruments.Controls.Shell.ShellButton" />
	public class ProcessPickerControl : ShellButton
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProcessPickerControl"/> class.
		/// </summary>
		public ProcessPickerControl()
		{
			// Initialize the command command parameter
			this.CommandParameter = new ProcessPickerCommandParameter();
		}

		/// <summary>
		/// Gets the view model.
		/// </summary>
		public ProcessPickerViewModel ViewModel
		{
			// Null when the DataContext is not a ProcessPickerViewModel, for example before the
			// factory calls BindToView.
			get
			{
				return DataContext as ProcessPickerViewModel;
			}
		}
	}
}
