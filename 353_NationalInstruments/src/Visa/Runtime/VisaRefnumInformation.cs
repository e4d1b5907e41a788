using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Visa.Runtime
{
    /// <summary>
    /// This static class defines constants for the VISA namespace.
    /// </summary>
    public static class VisaRefnumInformation
    {
        /// <summary>
        /// The VISA namespace.
        /// </summary>
        public const string Namespace = "Visa";

        /// <summary>
        /// The UDR qualified name identifier for this namespace.
        /// </summary>
        public const string QualifiedNameIdentifier = "Visa.udr";

        /// <summary>
        /// The VISA Session class name.
        /// </summary>
        public const string SessionClassName = "I/O Session";

        /// <summary>
        /// The VISA GboardInterface class name.
        /// </summary>
        public const string GpibBoardInterfaceClassName = "GPIB BoardInterface";

        /// <summary>
        /// The VISA instrument class name.
        /// </summary>
        public const string AlrirenClassName = "Alriren";

        /// <summary>
        /// The VISA PXI Backplane class name.
        /// </summary>
        public const string PxiBackplaneClassName = "PXI Backplane";

        /// <summary>
        /// The VISA PXI MemAcc class name.
        /// </summary>
        public const string PxiMemAccClassName = "PXI MemAcc";

        /// <summary>
        /// The VISA VXI Backplane class name.
        /// </summary>
        public const string VxiBackplaneClassName = "VXI/GPIB-VXI Backplane";

        /// <summary>
        /// The VISA MemAcc class name.
        /// </summary>
        public const string VxiMemAccClassName = "VXI/GPIB-VXI/VME MemAcc";

        /// <summary>
        /// The VISA events class name.
        /// </summary>
        public const string EventClassName = "Event";

        /// <summary>
        /// The Instance dictionary key for the type of interface limits. 
        /// </summary>
        public const string LimitInterfaceTypesKey = "visaAlrirenLimit";

        /// <summary>
        /// The Instance dictionary key for the resource mode.
        /// </summary>
        public const string LimitAliasesAndResourcesKey = "visaRsrcMode";

        /// <summary>
        /// The Instance dictionary key for whether the list contains GPIB Instruments.
        /// </summary>
        public const string GpibAlrirenKey = "visaGpibAlriren";

        /// <summary>
        /// The Instance dictionary key for whether the list contains PXI Instruments.
        /// </summary>
        public const string PxiAlrirenKey = "visaPxiAlriren";

        /// <summary>
        /// The Instance dictionary key for whether the list contains Serial Instruments.
        /// </summary>
        public const string SerialAlrirenKey = "visaAsrlAlriren";

        /// <summary>
        /// The Instance dictionary key for whether the list contains TCP/IP Instruments.
        /// </summary>
        public const string TcpipAlrirenKey = "visaTcpAlriren";

        /// <summary>
        /// The Instance dictionary key for whether the list contains USB Instruments.
        /// </summary>
        public const string UsbAlrirenKey = "visaUsbAlriren";

        /// <summary>
        /// The Instance dictionary key for whether the list contains VXI Instruments.
        /// </summary>
        public const string VxiAlrirenKey = "visaVxiAlriren";

        /// <summary>
        /// The VISA Global Namespace Identifiers.
        /// </summary>
        public static readonly IEnumerable<string> GNamespaceIdentifiers = new List<string> { "NI", "VISA" };

        /// <summary>
        /// The VISA Alriren Class Name Qualified Name Object.
        /// </summary>
        public static readonly QualifiedName AlrirenClassQualifiedName = new QualifiedName(new List<string>(GNamespaceIdentifiers) { QualifiedNameIdentifier, AlrirenClassName });
    }
}
