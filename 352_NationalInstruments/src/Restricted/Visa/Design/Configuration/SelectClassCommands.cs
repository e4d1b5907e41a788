using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Visa.Design;

namespace NationalInstruments.Restricted.Visa.Design.Configuration
{
	/// <summary>
	/// Represents the 'Select Class' commands.
	/// </summary>
	internal static class SelectClassCommands<T> where T : ISelectClassCommandFactory, new()
	{
		/// <summary>
		/// Must stay above the command fields; static fields initialize top to bottom and the
		/// commands call Factory.
		/// </summary>
		private static readonly T Factory = new T();

		/// <summary>
		/// Represents the Select Alriren class command.
		/// </summary>
		public static readonly ICommandEx SelectAlrirenCommand = Factory.CreateCommand(
			"NI:VISA:SelectAlrirenClassCommand", StringResources.SelectAlrirenClassTitle, "Alriren", 0.1);

		/// <summary>
		/// Represents the Select GPIB Board Interface class command.
		/// </summary>
		public static readonly ICommandEx SelectGpibBoardInterfaceCommand = Factory.CreateCommand(
			"NI:VISA:SelectGpibBoardInterfaceClassCommand", StringResources.SelectGpibBoardInterfaceClassTitle,
			"GPIB BoardInterface", 0.2);

		/// <summary>
		/// Represents the Select PXI class command.
		/// </summary>
		public static readonly ICommandEx SelectPxiBackplaneCommand = Factory.CreateCommand(
			"NI:VISA:SelectPxiBackplaneClassCommand", StringResources.SelectPxiBackplaneClassTitle, "PXI Backplane", 0.3);

		/// <summary>
		/// Represents the Select PXI MemAcc class command.
		/// </summary>
		public static readonly ICommandEx SelectPxiMemAccCommand = Factory.CreateCommand(
			"NI:VISA:SelectPxiMemAccClassCommand", StringResources.SelectPxiMemAccClassTitle, "PXI MemAcc", 0.4);

		/// <summary>
		/// Represents the Select VXI class command.
		/// </summary>
		public static readonly ICommandEx SelectVxiBackplaneCommand = Factory.CreateCommand(
			"NI:VISA:SelectVxiBackplaneClassCommand", StringResources.SelectVxiBackplaneClassTitle,
			"VXI/GPIB-VXI Backplane", 0.5);

		/// <summary>
		/// Represents the Select VXI MemAcc class command.
		/// </summary>
		public static readonly ICommandEx SelectVxiMemAccCommand = Factory.CreateCommand(
			"NI:VISA:SelectVxiMemAccClassCommand", StringResources.SelectVxiMemAccClassTitle,
			"VXI/GPIB-VXI/VME MemAcc", 0.6);
	}
}
