/*
 * Declares the attribute tags used to read serial settings, TCP/IP details, IEEE 488.2 compliance,
 * static configuration and PCI/PXI registration from a resource's property bag. Each tag pairs a
 * fixed numeric identifier with the property type its value is read as.
 */
using NationalInstruments.SystemApi;

namespace NationalInstruments.Visa.SystemDesigner.SystemManagement
{
    internal static class VisaCustomTags
    {
        public static readonly AttributeTag SerialPortDescription = new AttributeTag(67112960, PropertyType.String);

        /// <summary>
        /// Every serial setting, including parity and flow control, is typed as an integer; only
        /// the port description is a string.
        /// </summary>
        public static readonly AttributeTag SerialBaud = new AttributeTag(67117056, PropertyType.Integer);

        public static readonly AttributeTag SerialDataBits = new AttributeTag(67121152, PropertyType.Integer);

        public static readonly AttributeTag SerialParity = new AttributeTag(67125248, PropertyType.Integer);

        public static readonly AttributeTag SerialStopBits = new AttributeTag(67129344, PropertyType.Integer);

        public static readonly AttributeTag SerialFlowCtrl = new AttributeTag(67133440, PropertyType.Integer);

        public static readonly AttributeTag IsCompliant4882 = new AttributeTag(67137536, PropertyType.Boolean);

        public static readonly AttributeTag TcpLanDeviceName = new AttributeTag(67141632, PropertyType.String);

        public static readonly AttributeTag TcpSocketPort = new AttributeTag(67145728, PropertyType.Integer);

        /// <summary>
        /// Like the compliance and registration tags, this one is typed as Boolean and holds a
        /// flag.
        /// </summary>
        public static readonly AttributeTag HasStaticConfiguration = new AttributeTag(67149824, PropertyType.Boolean);

        public static readonly AttributeTag PciPxiIsRegisteredToVisa = new AttributeTag(67153920, PropertyType.Boolean);
    }
}
