/*
 * Fixed attribute tags, each pairing a numeric identifier with a property type cast from an
 * integer, for lookups through the system API.
 */
namespace NationalInstruments.XNET.Internal
{
    using NationalInstruments;
    using NationalInstruments.SystemApi;

    internal static class XNETSysAPITags
    {
        /// <summary>
        /// Firmware version and interface list both use property type 6.
        /// </summary>
        internal static readonly AttributeTag FirmwareVersion = new AttributeTag(0x102f000, (PropertyType)6);
        internal static readonly AttributeTag InterfaceList = new AttributeTag(0xa008000, (PropertyType)6);
        internal static readonly AttributeTag PortNumber = new AttributeTag(0x100b000, (PropertyType)2);
        internal static readonly AttributeTag Protocol = new AttributeTag(0xa006001, (PropertyType)3);
        internal static readonly AttributeTag TransceiverCableType = new AttributeTag(0xa00a000, (PropertyType)3);
    }
}
