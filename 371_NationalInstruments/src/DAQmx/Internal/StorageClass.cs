/*
 * Tags the storage class of a configuration object with an integer code. Unknown through
 * CSeriesModule run from 14794 to 14811 without gaps, and later members jump to higher ranges.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the storage class of a configuration object.
    /// </summary>
    internal enum StorageClass
    {
        Unknown = 14794,
        Channel = 14795,
        ChannelTask = 14796,
        Scale = 14797,
        Device = 14798,
        Auxiliary = 14799,
        Chassis = 14800,
        RTSICable = 14801,
        SCXIChassis = 14802,
        SCXIModule = 14803,
        Accessory = 14804,
        SCCCarrier = 14805,
        SCCModule = 14806,
        TEDSInterface = 14807,
        System = 14808,
        PhysicalChannel = 14809,
        CDAQChassis = 14810,
        CSeriesModule = 14811,
        SwitchBlockCarrier = 15867,
        SwitchBlockCard = 15868,
        SwitchBlockDevice = 15869,
        BootLoader = 16033,
        /// <summary>
        /// FieldDAQ is 16149 here, but ProductCategory.FieldDAQ is 16151, so same-named members of
        /// the two enums don't match by value.
        /// </summary>
        FieldDAQ = 16149,
        FieldDAQBank = 16150
    }
}
