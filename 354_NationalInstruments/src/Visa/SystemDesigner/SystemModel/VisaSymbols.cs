using NationalInstruments.Restricted.Visa.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Visa.SystemDesigner.SystemManagement;
using System.Xml.Linq;

namespace NationalInstruments.Visa.SystemDesigner.SystemModel
{
    /// <summary>
    /// Dynamic Property Symbols for the VISA System Model namespace.
    /// </summary>
    [ExportSymbols(VisaSystemModelNamespaceSchema.ParseableNamespaceName)]
    public class VisaSymbols : SymbolsExport
    {
        /// <summary>
        /// XML namespace of the VISA symbols.
        /// </summary>
        private static readonly XNamespace XmlNamespace = XNamespace.Get(VisaSystemModelNamespaceSchema.ParseableNamespaceName);

        /// <summary>
        /// Resource Name.
        /// </summary>        
        public static readonly DynamicPropertySymbol<string> VisaResourceName
            = DynamicPropertySymbol.CreateBuilder<string>(VisaDesignConstants.VisaResourceName, XmlNamespace).ToSymbol();

        /// <summary>
        /// Interface.
        /// </summary>        
        public static readonly DynamicPropertySymbol<string> SerialPortBinding
                = DynamicPropertySymbol.CreateBuilder<string>(VisaDesignConstants.PortBinding, XmlNamespace).ToSymbol();

        /// <summary>
        /// Port Name.
        /// </summary>        
        public static readonly DynamicPropertySymbol<string> SerialPortDescription
            = DynamicPropertySymbol.CreateBuilder<string>(VisaDesignConstants.PortDescription, XmlNamespace).ToSymbol();

        /// <summary>
        /// Interface Number.
        /// </summary>        
        public static readonly DynamicPropertySymbol<uint> UsbInterfaceNumber
            = DynamicPropertySymbol.CreateBuilder<uint>(VisaDesignConstants.UsbInterfaceNumber, XmlNamespace).ToSymbol();

        /// <summary>
        /// Is 488.2 Compliant.
        /// </summary>        
        public static readonly DynamicPropertySymbol<bool> Is4882Compliant
            = DynamicPropertySymbol.CreateBuilder<bool>(VisaDesignConstants.Is4882Compliant, XmlNamespace).ToSymbol();

        /// <summary>
        /// Hostname.
        /// </summary>        
        public static readonly DynamicPropertySymbol<string> Hostname
            = DynamicPropertySymbol.CreateBuilder<string>(VisaDesignConstants.Hostname, XmlNamespace).ToSymbol();

        /// <summary>
        /// LAN Device Name.
        /// </summary>        
        public static readonly DynamicPropertySymbol<string> LanDeviceName
            = DynamicPropertySymbol.CreateBuilder<string>(VisaDesignConstants.LanDeviceName, XmlNamespace).ToSymbol();

        /// <summary>
        /// Port Number.
        /// </summary>        
        public static readonly DynamicPropertySymbol<uint> PortNumber
            = DynamicPropertySymbol.CreateBuilder<uint>(VisaDesignConstants.PortNumber, XmlNamespace).ToSymbol();

        /// <summary>
        /// PCI Bus.
        /// </summary>        
        public static readonly DynamicPropertySymbol<uint> PciBus
            = DynamicPropertySymbol.CreateBuilder<uint>(VisaDesignConstants.PciBus, XmlNamespace).ToSymbol();

        /// <summary>
        /// PCI Device.
        /// </summary>        
        public static readonly DynamicPropertySymbol<uint> PciDevice
            = DynamicPropertySymbol.CreateBuilder<uint>(VisaDesignConstants.PciDevice, XmlNamespace).ToSymbol();

        /// <summary>
        /// Primary Address.
        /// </summary>        
        public static readonly DynamicPropertySymbol<int> GpibPrimaryAddress
            = DynamicPropertySymbol.CreateBuilder<int>(VisaDesignConstants.GpibPrimaryAddress, XmlNamespace).ToSymbol();

        /// <summary>
        /// Secondary Address.
        /// </summary>        
        public static readonly DynamicPropertySymbol<int> GpibSecondaryAddress
            = DynamicPropertySymbol.CreateBuilder<int>(VisaDesignConstants.GpibSecondaryAddress, XmlNamespace).ToSymbol();

        /// <summary>
        /// IP Address.
        /// </summary>        
        public static readonly DynamicPropertySymbol<string> TcpipIPv4Address
            = DynamicPropertySymbol.CreateBuilder<string>(VisaDesignConstants.TcpipIPv4Address, XmlNamespace).ToSymbol();

        /// <summary>
        /// Baud Rate.
        /// </summary>        
        public static readonly DynamicPropertySymbol<uint> BaudRate
            = DynamicPropertySymbol.CreateBuilder<uint>(VisaDesignConstants.BaudRate, XmlNamespace).ToSymbol();

        /// <summary>
        /// Data Bits.
        /// </summary>        
        public static readonly DynamicPropertySymbol<uint> DataBits
            = DynamicPropertySymbol.CreateBuilder<uint>(VisaDesignConstants.DataBits, XmlNamespace).ToSymbol();

        /// <summary>
        /// Parity.
        /// </summary>        
        public static readonly DynamicPropertySymbol<SerialParity> Parity
            = DynamicPropertySymbol.CreateBuilder<SerialParity>(VisaDesignConstants.Parity, XmlNamespace).ToSymbol();

        /// <summary>
        /// Stop Bits.
        /// </summary>        
        public static readonly DynamicPropertySymbol<SerialStopBits> StopBits
            = DynamicPropertySymbol.CreateBuilder<SerialStopBits>(VisaDesignConstants.StopBits, XmlNamespace).ToSymbol();

        /// <summary>
        /// Flow Control.
        /// </summary>        
        public static readonly DynamicPropertySymbol<SerialFlowControlModes> FlowControl
            = DynamicPropertySymbol.CreateBuilder<SerialFlowControlModes>(VisaDesignConstants.FlowControl, XmlNamespace).ToSymbol();
    }
}
