using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Visa.Design;

namespace NationalInstruments.Restricted.Visa.Design.Configuration
{
	/// <summary>
	/// Represents the I/O Filter commands.
	/// </summary>
	internal static class IoFilterGroupCommands
	{
		/// <summary>
		/// Represents the I/O Filter group.
		/// </summary>
		public static readonly ICommandEx FilterGroupCommand = new ShellSelectionRelayCommand()
		{
			LabelTitle = StringResources.IoFilterGroupTitle,
			Weight = 0.1f,
			UniqueId = "NI:VISA:FilterGroupCommand",
		};

		/// <summary>
		/// Represents the visa class group.
		/// </summary>
		public static readonly ICommandEx SelectClassGroupCommand = new ShellSelectionRelayCommand()
		{
			LabelTitle = StringResources.VisaClassTitle,
			UniqueId = "NI:VISA:SelectClassGroupCommand"
		};
	}
}
