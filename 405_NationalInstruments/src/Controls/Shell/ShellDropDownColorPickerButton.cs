using NationalInstruments.Controls.Primitives;
using NationalInstruments.FuseControls;

namespace NationalInstruments.Controls.Shell
{
	/// <summary>
	/// A custom DropDownColorPickerButton with built in parts for use directly with Shell Commands.
	/// </summary>
	public class ShellDropDownColorPickerButton : FuseShellDropDownColorPickerButton
	{
	}
}
