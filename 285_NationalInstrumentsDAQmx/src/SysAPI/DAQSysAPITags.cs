using System;
using NationalInstruments.SystemApi;

namespace NationalInstruments.DAQmx.SysAPI.Internal
{
    // Written new: the DAQmx driver's system-API attribute tags that the plug-in's resource change, power-up, powered
    // sensor and network-device services read and write, which no part declares. No file gives their numbers: they take
    // the next free tags after the System API's well-known table (415's AttributeTag ends at 0x010BA000), one tag block
    // (0x1000, the low bits hold the index of a repeated entry, Tag0 + i) each, in the order the services name them.
    internal static class DAQSysAPITags
    {
        internal static readonly AttributeTag AccessoryCJCSensorEnabled = new AttributeTag(0x010BB000, PropertyType.Bool);
        internal static readonly AttributeTag DigitalPowerUpStateLogicFamily = new AttributeTag(0x010BC000, PropertyType.Int);
        internal static readonly AttributeTag LastReservationStatus = new AttributeTag(0x010BD000, PropertyType.UnsignedInt);
        internal static readonly AttributeTag DigitalPowerUpState0 = new AttributeTag(0x010BE000, PropertyType.Int);
        internal static readonly AttributeTag DigitalPowerUpStateCount = new AttributeTag(0x010BF000, PropertyType.UnsignedInt);
        internal static readonly AttributeTag DigitalPullUpPullDownState0 = new AttributeTag(0x010C0000, PropertyType.Int);
        internal static readonly AttributeTag DigitalPullUpPullDownCount = new AttributeTag(0x010C1000, PropertyType.UnsignedInt);
        internal static readonly AttributeTag StaticAOPowerUpStateValue0 = new AttributeTag(0x010C2000, PropertyType.Double);
        internal static readonly AttributeTag StaticAOPowerUpStateCount = new AttributeTag(0x010C3000, PropertyType.UnsignedInt);
        internal static readonly AttributeTag StaticAOPowerUpStateType0 = new AttributeTag(0x010C4000, PropertyType.Int);
        internal static readonly AttributeTag PoweredSensorEnabled0 = new AttributeTag(0x010C5000, PropertyType.Bool);
        internal static readonly AttributeTag PoweredSensorCount = new AttributeTag(0x010C6000, PropertyType.UnsignedInt);
        internal static readonly AttributeTag PoweredSensorStateValue0 = new AttributeTag(0x010C7000, PropertyType.Double);
        internal static readonly AttributeTag PoweredSensorType0 = new AttributeTag(0x010C8000, PropertyType.Int);
        internal static readonly AttributeTag DigitalPowerUpPhysChan0 = new AttributeTag(0x010C9000, PropertyType.UnicodeString);
        internal static readonly AttributeTag DeviceFamily = new AttributeTag(0x010CA000, PropertyType.Int);
        internal static readonly AttributeTag RequestedReservationStatus = new AttributeTag(0x010CB000, PropertyType.UnsignedInt);
    }

    /// <summary>
    /// The power-up types a static analog output channel supports (DAQmxSymbols.StaticAOPowerUpSupportedTypes): the
    /// catalog items give 1 for a current line, 2 for a voltage line and 7 for a line that offers all three.
    /// </summary>
    [Flags]
    internal enum StaticAoPowerUpStatesBitmasksEnum
    {
        Current = 1,
        Voltage = 2,
        HighImpedance = 4,
    }

    /// <summary>
    /// The power types a sensor power line supports (DAQmxSymbols.SensorPowerSupportedTypes): the catalog items give 2
    /// for their DC-only lines; AC and BipolarDC take the next free bits.
    /// </summary>
    [Flags]
    internal enum SensorPowerTypeBitmasksEnum
    {
        AC = 1,
        DC = 2,
        BipolarDC = 4,
    }

    /// <summary>
    /// The device family a DAQ network device reports (DAQSysAPITags.DeviceFamily): numbers not in the tree, the next free
    /// values after 0, which the network-device helpers read as "no family" (the tag's default).
    /// </summary>
    internal enum DeviceFamily
    {
        NI9149 = 1,
        ReconfigurableDAQ = 2,
        AnalogINputDAQ = 3,
    }
}
