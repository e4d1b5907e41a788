/*
 * Declares the custom attribute tags that VISA discovery reads from a resource's property bag:
 * serial port settings, a 488.2 compliance flag, TCP device name and socket port, a static
 * configuration flag and PCI/PXI registration. Each tag pairs a numeric id with the property type
 * that its value is read as.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Visa.SystemDesign.SystemManagement
{
    internal static class VisaCustomTags
    {
        /// <summary>
        /// Serial settings other than the text description are read as integers rather than as
        /// named enumerations.
        /// </summary>
        public static readonly AttributeTag SerialPortDescription = new AttributeTag(0x04001000, PropertyType.UnicodeString);
        public static readonly AttributeTag SerialBaud = new AttributeTag(0x04002000, PropertyType.Int);
        public static readonly AttributeTag SerialDataBits = new AttributeTag(0x04003000, PropertyType.Int);
        public static readonly AttributeTag SerialParity = new AttributeTag(0x04004000, PropertyType.Int);
        public static readonly AttributeTag SerialStopBits = new AttributeTag(0x04005000, PropertyType.Int);
        public static readonly AttributeTag SerialFlowControl = new AttributeTag(0x04006000, PropertyType.Int);

        public static readonly AttributeTag IsCompliant4882 = new AttributeTag(0x04007000, PropertyType.Bool);

        public static readonly AttributeTag TcpLanDeviceName = new AttributeTag(0x04008000, PropertyType.UnicodeString);
        public static readonly AttributeTag TcpSocketPort = new AttributeTag(0x04009000, PropertyType.Int);

        /// <summary>
        /// Boolean flags are read as true or false rather than as status codes.
        /// </summary>
        public static readonly AttributeTag HasStaticConfiguration = new AttributeTag(0x0400A000, PropertyType.Bool);

        public static readonly AttributeTag PciPxiIsRegisteredToVisa = new AttributeTag(0x0400B000, PropertyType.Bool);
    }
}
