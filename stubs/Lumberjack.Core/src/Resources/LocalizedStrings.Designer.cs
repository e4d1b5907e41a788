// Stand-in for the data-logging program's core: the core's string table, only the strings the DAQmx
// provider (371) reads from it; texts written from their names (the core's own texts are absent).
namespace NationalInstruments.Lumberjack.Core.Resources
{
    using System.Globalization;
    using System.Resources;

    public class LocalizedStrings
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly));

        public static CultureInfo Culture { get; set; }

        public static string Apply => ResourceManager.GetString("Apply", Culture);

        public static string ApplyAll => ResourceManager.GetString("ApplyAll", Culture);

        public static string ApplyNChannels => ResourceManager.GetString("ApplyNChannels", Culture);

        public static string Calculate => ResourceManager.GetString("Calculate", Culture);

        public static string CalculateNChannels => ResourceManager.GetString("CalculateNChannels", Culture);

        public static string CalculatingChannels => ResourceManager.GetString("CalculatingChannels", Culture);

        public static string CalculationSuccessful => ResourceManager.GetString("CalculationSuccessful", Culture);

        public static string ChannelDirection => ResourceManager.GetString("ChannelDirection", Culture);

        public static string ChannelOffset => ResourceManager.GetString("ChannelOffset", Culture);

        public static string ConfigurationTabName => ResourceManager.GetString("ConfigurationTabName", Culture);

        public static string InvalidSource => ResourceManager.GetString("InvalidSource", Culture);

        public static string LiveValue => ResourceManager.GetString("LiveValue", Culture);

        public static string NCalculationsFailed => ResourceManager.GetString("NCalculationsFailed", Culture);

        public static string NoSourceSelected => ResourceManager.GetString("NoSourceSelected", Culture);

        public static string RawValue => ResourceManager.GetString("RawValue", Culture);

        public static string ResetValue => ResourceManager.GetString("ResetValue", Culture);

        public static string Source => ResourceManager.GetString("Source", Culture);

        public static string SourceMappedOutputDetailsFormat => ResourceManager.GetString("SourceMappedOutputDetailsFormat", Culture);

        public static string UnknownChassisLabel => ResourceManager.GetString("UnknownChassisLabel", Culture);

        public static string Zero => ResourceManager.GetString("Zero", Culture);
    
        public static string ControlWatermark_MixedValues => ResourceManager.GetString("ControlWatermark_MixedValues", Culture);
    
        public static string MoreInformation => ResourceManager.GetString("MoreInformation", Culture);
    }
}
