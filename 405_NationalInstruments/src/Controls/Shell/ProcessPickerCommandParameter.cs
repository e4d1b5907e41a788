using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
	/// <summary>
	/// This class is the parameter that is passed in to the Process Picker button.
	/// Clients can extract the value of SelectedWindowInfo once the Process Picker button has finished execution.
	/// </summary>
	public class ProcessPickerCommandParameter : BaseCommandParameter
	{
		/// <summary>
		/// This is the window that was selected by the user when the ProcessPickerButton was clicked and resulted in the window being selected.
		/// Clients should use this data to extract the Process Id (PID) of the selected window. The client can then launch their own process picker logic.
		/// </summary>
		public WindowProcessInfo SelectedWindowInfo { get; set; }
	}
}
