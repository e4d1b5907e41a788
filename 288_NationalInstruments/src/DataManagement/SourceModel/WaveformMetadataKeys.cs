using System.Collections.Generic;
using NationalInstruments.Core;
namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// This class defines the known LabVIEW waveform metadata fields.
    /// </summary>
    [StableApi]
    public static class WaveformMetadataKeys
    {
        /// <summary>
        /// These prefixes are prepended to key names, so changing one makes keys already saved in
        /// files stop matching.
        /// </summary>
        internal static readonly string ChannelNamePrefix = "NI_ChannelName";
        internal static readonly string DataItemPrefix = "NI_DataItem";
        internal static readonly string LabVIEWDataItemPrefix = "NI_LV_DataItem";
        /// <summary>
        /// Display and capture keys both begin with the LabVIEW data item prefix, so the sub-range
        /// copying of generic properties also carries them to later plots.
        /// </summary>
        private static readonly string DisplayKeyPrefix = LabVIEWDataItemPrefix + "_GRAPH_VIEW_DISPLAY_ONLY_";
        private static readonly string CaptureKeyPrefix = LabVIEWDataItemPrefix + "_GRAPH_VIEW_CAPTURE_OPTIONS_";

        // capture view metadata keys
        /// <summary>
        /// The ARGB color of this waveform plot
        /// </summary>
        public static readonly string PlotColorARGB = CaptureKeyPrefix + "PlotColorARGB";

        /// <summary>
        /// The thickness in pixels of the plot
        /// </summary>
        public static readonly string PlotThickness = CaptureKeyPrefix + "PlotThickness";

        /// <summary>
        /// The minimum setting of the plot when it was captured
        /// </summary>
        public static readonly string PlotMinimum = CaptureKeyPrefix + "PlotMinimum";

        /// <summary>
        /// The maximum setting of the plot when it was captured
        /// </summary>
        public static readonly string PlotMaximum = CaptureKeyPrefix + "PlotMaximum";

        /// <summary>
        /// The display unit of this waveform
        /// </summary>
        public static readonly string BaseUnit = CaptureKeyPrefix + "BaseUnit";

        /// <summary>
        /// A custom format factory identifier, such as a mult-plot plot style
        /// </summary>
        public static readonly string FormatFactoryIdentifier = CaptureKeyPrefix + "FormatFactoryIdentifier";

        /// <summary>
        /// Parameters for a custom format factory, such as an array of channel-ids for a multi-plot style.
        /// </summary>
        public static readonly string FormatFactoryParameters = CaptureKeyPrefix + "FormatFactoryParameters";

        // graph view metadata keys
        internal static readonly string WaveformLength = DisplayKeyPrefix + "Length";
        /// <summary>
        /// Keys shown in the graph view for display only, named Length, t0, dt, Rate and Duration
        /// after the display prefix.
        /// </summary>
        internal static readonly string WaveformT0 = DisplayKeyPrefix + "t0";
        internal static readonly string WaveformDeltaTime = DisplayKeyPrefix + "dt";
        internal static readonly string WaveformSampleRate = DisplayKeyPrefix + "Rate";
        internal static readonly string WaveformDuration = DisplayKeyPrefix + "Duration";

        internal static readonly string IsEmptyArray = "NI_IsEmptyArray";
        /// <summary>
        /// Maps raw waveform attribute names to localized labels for display; the names are matched
        /// exactly, so a differently cased attribute gets no label.
        /// </summary>
        internal static readonly Dictionary<string, string> WaveformDisplayAttributesDictionary = new Dictionary<string, string>
                                                                                                  {
                                                                                                      { "NI_UnitDescription", Resources.LocalizedStrings.MetadataUnits },
                                                                                                      { "NI_LineNames", Resources.LocalizedStrings.MetadataSignals },
                                                                                                      { "NI_ChannelName", Resources.LocalizedStrings.MetadataChannel }
                                                                                                  };
    }
}
