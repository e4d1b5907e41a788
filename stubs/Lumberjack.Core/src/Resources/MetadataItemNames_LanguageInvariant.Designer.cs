// Stand-in for the data-logging program's core: the language-invariant names of the metadata items the
// DAQmx provider (371) logs, only those it reads; each name is its key (the core's own table is absent).
namespace NationalInstruments.Lumberjack.Core.Resources
{
    using System.Globalization;
    using System.Resources;

    public class MetadataItemNames_LanguageInvariant
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("NationalInstruments.Lumberjack.Core.Resources.MetadataItemNames_LanguageInvariant", typeof(MetadataItemNames_LanguageInvariant).Assembly));

        public static CultureInfo Culture { get; set; }

        public static string AppliedShuntGain => ResourceManager.GetString("AppliedShuntGain", Culture);

        public static string AppliedShuntTimestamp => ResourceManager.GetString("AppliedShuntTimestamp", Culture);

        public static string BridgeOffsetCalibrationTimestamp => ResourceManager.GetString("BridgeOffsetCalibrationTimestamp", Culture);

        public static string DeviceName => ResourceManager.GetString("DeviceName", Culture);

        public static string DistancePerPulse => ResourceManager.GetString("DistancePerPulse", Culture);

        public static string ExcitationSource => ResourceManager.GetString("ExcitationSource", Culture);

        public static string Filter => ResourceManager.GetString("Filter", Culture);

        public static string FirstPointCalibrationTimestamp => ResourceManager.GetString("FirstPointCalibrationTimestamp", Culture);

        public static string IncrementPerPulse => ResourceManager.GetString("IncrementPerPulse", Culture);

        public static string InitialAngle => ResourceManager.GetString("InitialAngle", Culture);

        public static string InitialPosition => ResourceManager.GetString("InitialPosition", Culture);

        public static string InitialValue => ResourceManager.GetString("InitialValue", Culture);

        public static string LastTedsScanTimestamp => ResourceManager.GetString("LastTedsScanTimestamp", Culture);

        public static string LastZeroChannelTimestamp => ResourceManager.GetString("LastZeroChannelTimestamp", Culture);

        public static string PhysicalChannelName => ResourceManager.GetString("PhysicalChannelName", Culture);

        public static string PhysicalMaximum => ResourceManager.GetString("PhysicalMaximum", Culture);

        public static string PhysicalMinimum => ResourceManager.GetString("PhysicalMinimum", Culture);

        public static string PulsesPerRevolution => ResourceManager.GetString("PulsesPerRevolution", Culture);

        public static string SecondPointCalibrationTimestamp => ResourceManager.GetString("SecondPointCalibrationTimestamp", Culture);

        public static string SensorPowerConfiguration => ResourceManager.GetString("SensorPowerConfiguration", Culture);

        public static string SensorPowerValue => ResourceManager.GetString("SensorPowerValue", Culture);

        public static string TerminalConfiguration => ResourceManager.GetString("TerminalConfiguration", Culture);
    }
}
