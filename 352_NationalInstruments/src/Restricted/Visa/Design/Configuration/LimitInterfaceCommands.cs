using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Visa.Design;
using NationalInstruments.Visa.Runtime;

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
		/// Represents the limit interface types checkbox; the interface checkboxes below are enabled while it is checked.
		/// </summary>
		public static readonly ICommandEx LimitInterfaceTypesCommand = Factory.CreateFilterCheckbox(
			StringResources.LimitInterfaceTypesTitle, "NI:VISA:LimitInterfaceTypesCommand", VisaRefnumInformation.LimitInterfaceTypesKey);

		/// <summary>
		/// Represents the Limit to GPIB Interfaces command.
		/// </summary>
		public static readonly ICommandEx GpibAlrirenCommand = Factory.CreateFilterCheckbox(
			StringResources.GpibAlrirenTitle, "NI:VISA:LimitInterfaceType_GPIBAlrirenCommand", VisaRefnumInformation.GpibAlrirenKey, VisaRefnumInformation.LimitInterfaceTypesKey);

		/// <summary>
		/// Represents the Limit to PXI Interfaces command.
		/// </summary>
		public static readonly ICommandEx PxiAlrirenCommand = Factory.CreateFilterCheckbox(
			StringResources.PxiAlrirenTitle, "NI:VISA:LimitInterfaceType_PXIAlrirenCommand", VisaRefnumInformation.PxiAlrirenKey, VisaRefnumInformation.LimitInterfaceTypesKey);

		/// <summary>
		/// Represents the Limit to Serial Interfaces command.
		/// </summary>
		public static readonly ICommandEx SerialAlrirenCommand = Factory.CreateFilterCheckbox(
			StringResources.SerialAlrirenTitle, "NI:VISA:LimitInterfaceType_SerialAlrirenCommand", VisaRefnumInformation.SerialAlrirenKey, VisaRefnumInformation.LimitInterfaceTypesKey);

		/// <summary>
		/// Represents the Limit to TCPIP Interfaces command.
		/// </summary>
		public static readonly ICommandEx TcpipAlrirenCommand = Factory.CreateFilterCheckbox(
			StringResources.TcpipAlrirenTitle, "NI:VISA:LimitInterfaceType_TcpipAlrirenCommand", VisaRefnumInformation.TcpipAlrirenKey, VisaRefnumInformation.LimitInterfaceTypesKey);

		/// <summary>
		/// Represents the Limit to USB Interfaces command.
		/// </summary>
		public static readonly ICommandEx UsbAlrirenCommand = Factory.CreateFilterCheckbox(
			StringResources.UsbAlrirenTitle, "NI:VISA:LimitInterfaceType_USBAlrirenCommand", VisaRefnumInformation.UsbAlrirenKey, VisaRefnumInformation.LimitInterfaceTypesKey);

		/// <summary>
		/// Represents the Limit to VXI Interfaces command.
		/// </summary>
		public static readonly ICommandEx VxiAlrirenCommand = Factory.CreateFilterCheckbox(
			StringResources.VxiAlrirenTitle, "NI:VISA:LimitInterfaceType_VXIAlrirenCommand", VisaRefnumInformation.VxiAlrirenKey, VisaRefnumInformation.LimitInterfaceTypesKey);
	}
}
