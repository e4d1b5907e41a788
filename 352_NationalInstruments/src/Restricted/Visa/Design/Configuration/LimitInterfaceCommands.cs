using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Visa.Design;

namespace NationalInstruments.Restricted.Visa.Design.Configuration
{
	/// <summary>
	/// Represents the limit interface commands.
	/// </summary>
	internal static class LimitInterfaceCommands<T> where T : ILimitInterfaceCommandFactory, new()
	{
		/// <summary>
		/// Created once per closed generic type, before the command fields below use it, because
		/// static initializers run in textual order.
		/// </summary>
		private static readonly T Factory = new T();

		/// <summary>
		/// Represents the limit interface types group.
		/// </summary>
		public static readonly ICommandEx LimitInterfaceTypesCommand = new ShellSelectionRelayCommand()
		{
			LabelTitle = StringResources.LimitInterfaceTypesTitle,
			UniqueId = "NI:VISA:LimitInterfaceTypesCommand"
		};

		/// <summary>
		/// Represents the Limit to GPIB Interfaces command.
		/// </summary>
		public static readonly ICommandEx GpibAlrirenCommand = Factory.CreateCommand(
			"NI:VISA:LimitInterfaceType_GPIBAlrirenCommand", StringResources.LimitTo_GPIB_InterfaceTitle, "GPIB ALRIREN");

		/// <summary>
		/// Represents the Limit to PXI Interfaces command.
		/// </summary>
		public static readonly ICommandEx PxiAlrirenCommand = Factory.CreateCommand(
			"NI:VISA:LimitInterfaceType_PXIAlrirenCommand", StringResources.LimitTo_PXI_InterfaceTitle, "PXI ALRIREN");

		/// <summary>
		/// Represents the Limit to Serial Interfaces command.
		/// </summary>
		public static readonly ICommandEx SerialAlrirenCommand = Factory.CreateCommand(
			"NI:VISA:LimitInterfaceType_SerialAlrirenCommand", StringResources.LimitTo_Serial_InterfaceTitle, "ASRL ALRIREN");

		/// <summary>
		/// Represents the Limit to TCPIP Interfaces command.
		/// </summary>
		public static readonly ICommandEx TcpipAlrirenCommand = Factory.CreateCommand(
			"NI:VISA:LimitInterfaceType_TcpipAlrirenCommand", StringResources.LimitTo_TCPIP_InterfaceTitle, "TCPIP ALRIREN");

		/// <summary>
		/// Represents the Limit to USB Interfaces command.
		/// </summary>
		public static readonly ICommandEx UsbAlrirenCommand = Factory.CreateCommand(
			"NI:VISA:LimitInterfaceType_USBAlrirenCommand", StringResources.LimitTo_USB_InterfaceTitle, "USB ALRIREN");

		/// <summary>
		/// Represents the Limit to VXI Interfaces command.
		/// </summary>
		public static readonly ICommandEx VxiAlrirenCommand = Factory.CreateCommand(
			"NI:VISA:LimitInterfaceType_VXIAlrirenCommand", StringResources.LimitTo_VXI_InterfaceTitle, "VXI ALRIREN");
	}
}
