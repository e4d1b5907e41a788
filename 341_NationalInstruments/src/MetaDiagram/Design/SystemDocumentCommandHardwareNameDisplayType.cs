using NationalInstruments.Core;
namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Specifies the display options available for a system device's hardware name.
	/// </summary>
	[StableApi]
	public enum SystemDocumentCommandHardwareNameDisplayType
	{
		/// <summary>
		/// Hardware name will be shown using a read-only text box.
		/// </summary>
		ReadOnlyTextBox = 0,

		/// <summary>
		/// Hardware name will be shown using a text box that can be changed by the user.
		/// </summary>
		WritableTextBox = 1,

		/// <summary>
		/// Hardware name will be shown using a combo box that allows the user to switch between different names associated with a device.
		/// Typically, this only refers to "aliases".
		/// </summary>
		ComboBox = 2,

		/// <summary>
		/// Hardware name will be shown as static text in the host name group.
		/// </summary>
		HostNameButton = 3
	}
}
