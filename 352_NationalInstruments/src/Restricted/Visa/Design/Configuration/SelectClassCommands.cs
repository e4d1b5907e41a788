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
		public static readonly ICommandEx SelectAlrirenCommand = Factory.CreateSelectClassCommand(
			StringResources.InstrumentClass, "NI:VISA:SelectAlrirenClassCommand", "Alriren");

		/// <summary>
		/// Represents the Select GPIB Board Interface class command.
		/// </summary>
		public static readonly ICommandEx SelectGpibBoardInterfaceCommand = Factory.CreateSelectClassCommand(
			StringResources.GpibInterfaceClass, "NI:VISA:SelectGpibBoardInterfaceClassCommand",
			"GPIB BoardInterface");

		/// <summary>
		/// Represents the Select PXI class command.
		/// </summary>
		public static readonly ICommandEx SelectPxiBackplaneCommand = Factory.CreateSelectClassCommand(
			StringResources.PxiBackplaneClass, "NI:VISA:SelectPxiBackplaneClassCommand", "PXI Backplane");

		/// <summary>
		/// Represents the Select PXI MemAcc class command.
		/// </summary>
		public static readonly ICommandEx SelectPxiMemAccCommand = Factory.CreateSelectClassCommand(
			StringResources.PxiMemaccClass, "NI:VISA:SelectPxiMemAccClassCommand", "PXI MemAcc");

		/// <summary>
		/// Represents the Select VXI class command.
		/// </summary>
		public static readonly ICommandEx SelectVxiBackplaneCommand = Factory.CreateSelectClassCommand(
			StringResources.VxiBackplaneClass, "NI:VISA:SelectVxiBackplaneClassCommand",
			"VXI/GPIB-VXI Backplane");

		/// <summary>
		/// Represents the Select VXI MemAcc class command.
		/// </summary>
		public static readonly ICommandEx SelectVxiMemAccCommand = Factory.CreateSelectClassCommand(
			StringResources.VxiMemaccClass, "NI:VISA:SelectVxiMemAccClassCommand",
			"VXI/GPIB-VXI/VME MemAcc");
	}
}
