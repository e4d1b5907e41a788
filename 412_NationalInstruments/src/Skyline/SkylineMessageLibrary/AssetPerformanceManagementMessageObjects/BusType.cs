/*
 * Declares bus types, each tied by EnumMember to an upper-snake wire name; numeric values are
 * implicit and follow declared order, from BuiltInSystem at 0 to Slsc at 16.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public enum BusType
    {
        [EnumMember(Value = "BUILT_IN_SYSTEM")]
        BuiltInSystem,
        [EnumMember(Value = "PCI_PXI")]
        PciPxi,
        [EnumMember(Value = "USB")]
        Usb,
        [EnumMember(Value = "GPIB")]
        Gpib,
        [EnumMember(Value = "VXI")]
        Vxi,
        [EnumMember(Value = "SERIAL")]
        Serial,
        [EnumMember(Value = "TCP_IP")]
        TcpIp,
        /// <summary>
        /// cRio and cDaq keep a lowercase first letter in C#; their wire names CRIO and CDAQ come
        /// from EnumMember, not from the identifier.
        /// </summary>
        [EnumMember(Value = "CRIO")]
        cRio,
        [EnumMember(Value = "SCXI")]
        Scxi,
        [EnumMember(Value = "CDAQ")]
        cDaq,
        [EnumMember(Value = "SWITCH_BLOCK")]
        SwitchBlock,
        [EnumMember(Value = "SCC")]
        Scc,
        [EnumMember(Value = "FIRE_WIRE")]
        FireWire,
        [EnumMember(Value = "ACCESSORY")]
        Accessory,
        [EnumMember(Value = "CAN")]
        Can,
        [EnumMember(Value = "SWITCH_BLOCK_DEVICE")]
        SwitchBlockDevice,
        [EnumMember(Value = "SLSC")]
        Slsc,
    }
}
