using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
    /// <summary>
    /// These strings are the local names of the stored properties; renaming one changes the XML
    /// name and breaks reading existing files.
    /// </summary>
    internal static class VisaSymbolConstants
	{
		/// <summary>
		/// Stored under VisaSymbols.VisaResourceName.
		/// </summary>
		internal static readonly string VisaResourceName = "VisaResourceName";
		/// <summary>
		/// Backs VisaSymbols.SerialPortDescription, whose member name differs from this key.
		/// </summary>
		internal static readonly string PortDescription = "PortDescription";
        internal static readonly string UsbInterfaceNumber = "UsbInterfaceNumber";
		internal static readonly string Is4882Compliant = "Is4882Compliant";
		internal static readonly string Hostname = "Hostname";
		internal static readonly string LanDeviceName = "LanDeviceName";
		internal static readonly string PortNumber = "PortNumber";
        /// <summary>
        /// PciBus and PciDevice together record where a PCIe instrument sits.
        /// </summary>
        internal static readonly string PciBus = "PciBus";
        internal static readonly string PciDevice = "PciDevice";
        /// <summary>
        /// Primary and secondary GPIB addresses are stored as int, unlike the uint values
        /// elsewhere.
        /// </summary>
        internal static readonly string GpibPrimaryAddress = "GpibPrimaryAddress";
        internal static readonly string GpibSecondaryAddress = "GpibSecondaryAddress";
        /// <summary>
        /// The key says IPv4 although the symbol is a plain string named TcpAddress; the key, not
        /// the member name, is what gets persisted.
        /// </summary>
        internal static readonly string TcpAddress = "TcpipIPv4Address";
        
        /// <summary>
        /// The serial settings below use explicit serializers, while the symbols above rely on the
        /// default for their type.
        /// </summary>
        internal static readonly string BaudRate = "BaudRate";
        internal static readonly string DataBits = "DataBits";
        internal static readonly string Parity = "Parity";
        internal static readonly string StopBits = "StopBits";
        internal static readonly string FlowControl = "FlowControl";
    }

    /// <summary>
    /// Defines VisaSymbols relevant to the VisaSystemModelNamespace.
    /// </summary>
    [ExportSymbols(VisaSystemModelNamespaceSchema.ParsableNamespaceName)]
    public class VisaSymbols : SymbolsExport
    {
        /// <summary>
        /// All symbols share this namespace, so each property is stored as an XName in the schema
        /// namespace.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = XNamespace.Get(VisaSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for VisaResourceName.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> VisaResourceName =
            DynamicPropertySymbol.CreateBuilder<string>(VisaSymbolConstants.VisaResourceName, _xmlNamespace)
            .ToSymbol();

		/// <summary>
		/// Represents the <see cref="DynamicPropertySymbol{T}"/> for PortDescription.
		/// </summary>
		public static readonly DynamicPropertySymbol<string> SerialPortDescription =
            DynamicPropertySymbol.CreateBuilder<string>(VisaSymbolConstants.PortDescription, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for UsbInterfaceNumber.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> UsbInterfaceNumber =
            DynamicPropertySymbol.CreateBuilder<uint>(VisaSymbolConstants.UsbInterfaceNumber, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for Is4882Compliant.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> Is4882Compliant =
            DynamicPropertySymbol.CreateBuilder<bool>(VisaSymbolConstants.Is4882Compliant, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for Hostname.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> Hostname =
            DynamicPropertySymbol.CreateBuilder<string>(VisaSymbolConstants.Hostname, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for LanDeviceName.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> LanDeviceName =
            DynamicPropertySymbol.CreateBuilder<string>(VisaSymbolConstants.LanDeviceName, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for PortNumber.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PortNumber =
            DynamicPropertySymbol.CreateBuilder<uint>(VisaSymbolConstants.PortNumber, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for PciBus.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PciBus =
            DynamicPropertySymbol.CreateBuilder<uint>(VisaSymbolConstants.PciBus, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for PciDevice.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PciDevice =
            DynamicPropertySymbol.CreateBuilder<uint>(VisaSymbolConstants.PciDevice, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for GpibPrimaryAddress.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> GpibPrimaryAddress =
            DynamicPropertySymbol.CreateBuilder<int>(VisaSymbolConstants.GpibPrimaryAddress, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for GpibSecondaryAddress.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> GpibSecondaryAddress =
            DynamicPropertySymbol.CreateBuilder<int>(VisaSymbolConstants.GpibSecondaryAddress, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for TcpAddress.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> TcpAddress =
            DynamicPropertySymbol.CreateBuilder<string>(VisaSymbolConstants.TcpAddress, _xmlNamespace)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for BaudRate.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> BaudRate =
            DynamicPropertySymbol.CreateBuilder<uint>(VisaSymbolConstants.BaudRate, _xmlNamespace)
            .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for DataBits.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> DataBits =
            DynamicPropertySymbol.CreateBuilder<uint>(VisaSymbolConstants.DataBits, _xmlNamespace)
            .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for Parity.
        /// </summary>
        public static readonly DynamicPropertySymbol<SerialParity> Parity =
            DynamicPropertySymbol.CreateBuilder<SerialParity>(VisaSymbolConstants.Parity, _xmlNamespace)
            .WithSerializer(PropertySerializers.CreateEnumSerializer<SerialParity>())
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for StopBits.
        /// </summary>
        public static readonly DynamicPropertySymbol<SerialStopBits> StopBits =
            DynamicPropertySymbol.CreateBuilder<SerialStopBits>(VisaSymbolConstants.StopBits, _xmlNamespace)
            .WithSerializer(PropertySerializers.CreateEnumSerializer<SerialStopBits>())
            .ToSymbol();

        /// <summary>
        /// Represents the <see cref="DynamicPropertySymbol{T}"/> for FlowControl.
        /// </summary>
        public static readonly DynamicPropertySymbol<SerialFlowControlModes> FlowControl =
            DynamicPropertySymbol.CreateBuilder<SerialFlowControlModes>(VisaSymbolConstants.FlowControl, _xmlNamespace)
            .WithSerializer(PropertySerializers.CreateEnumSerializer<SerialFlowControlModes>())
            .ToSymbol();
    }
}
