// Stand-in for Ivi.Visa (IVI Foundation VISA.NET shared components): the VISA attribute identifiers
// that NationalInstruments.Visa reads and writes through viGetAttribute/viSetAttribute. The values
// are the identifiers of the VISA specification's C interface.
namespace Ivi.Visa
{
    /// <summary>
    /// This stub names only the attributes listed here. The Ivi.Visa enum also has members for
    /// VISA's other attributes, so their identifiers have no name in this stub.
    /// </summary>
    public enum NativeVisaAttribute
    {
        FdcChannel = 0x3FFF000D,
        FdcMode = 0x3FFF000F,
        FdcUsePair = 0x3FFF0013,
        SendEndEnabled = 0x3FFF0016,
        TerminationCharacter = 0x3FFF0018,
        IOProtocol = 0x3FFF001C,
        AllowDma = 0x3FFF001E,
        TerminationCharacterEnabled = 0x3FFF0038,
        DestinationAccessPrivilege = 0x3FFF0039,
        DestinationByteOrder = 0x3FFF003A,
        SourceAccessPrivilege = 0x3FFF003C,
        SourceByteOrder = 0x3FFF003D,
        SourceIncrement = 0x3FFF0040,
        DestinationIncrement = 0x3FFF0041,
        MemoryMapAccessPrivilege = 0x3FFF0045,
        MemoryMapByteOrder = 0x3FFF0047,
        CommanderLogicalAddress = 0x3FFF006B,
        DeviceClass = 0x3FFF006C,
        ChassisLogicalAddress = 0x3FFF0070,
        ManufacturerName = unchecked((int)0xBFFF0072),
        ModelName = unchecked((int)0xBFFF0077),
        MemoryBase = 0x3FFF00D0,
        MemorySize = 0x3FFF00D1,
        LogicalAddress = 0x3FFF00D5,
        ManufacturerId = 0x3FFF00D9,
        MemorySpace = 0x3FFF00DE,
        ModelCode = 0x3FFF00DF,
        Slot = 0x3FFF00E8,
        ImmediateServant = 0x3FFF0100,
        TriggerId = 0x3FFF0177,
        TriggerSupport = 0x3FFF0194,
        Is4882Compliant = 0x3FFF019F,
        UsbSerialNumber = unchecked((int)0xBFFF01A0),
        UsbInterfaceNumber = 0x3FFF01A1,
        UsbProtocol = 0x3FFF01A7,
        UsbMaximumInterruptSize = 0x3FFF01AF,
        UsbManufacturerName = ManufacturerName,
        UsbModelName = ModelName,
        UsbManufacturerId = ManufacturerId,
        UsbModelCode = ModelCode,
        UsbIs4882Compliant = Is4882Compliant,

        // Attributes of an event context.
        JobId = 0x3FFF4006,
        SignalProcessorStatusId = 0x3FFF4011,
        ReceivedTriggerId = 0x3FFF4012,
        InterruptStatusId = 0x3FFF4023,
        EventStatus = 0x3FFF4025,
        ReturnCount = 0x3FFF4026,
        ReceivedInterruptLevel = 0x3FFF4041,
        UsbInterruptSize = 0x3FFF41B0
    }
}
