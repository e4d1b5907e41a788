/*
 * Parses a DC power device's JSON capability string once, in the constructor, into read-only
 * fields. Top-level keys give driver and product identity. Keys under the device prefix give the
 * per-channel entries, the measure capabilities, the feature flags and the list of output function
 * names. Channels are stored in array order, so a channel number is an index into that list.
 * SupportedOperatingModes turns the function names into OperatingMode values on each read.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using System;
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
    using NationalInstruments.InstrumentFramework.Vps;
    using Newtonsoft.Json;

    internal sealed class StaticCapabilities
    {
        #region Static const

        /// <summary>
        /// Device-level keys and the channel array key all share this prefix, while Driver Type,
        /// Product Name, Driver Version and Format Version are read without it.
        /// </summary>
        private const string Prefix = "DCPower Device Capabilities.";

        #region Keys
        
        private const string SupportsSequenceModeKey = Prefix + "Supports Sequence Mode";

        private const string SupportsSelfCalibrationKey = Prefix + "Supports Self-Calibration";

        private const string SupportsAutoRangeKey = Prefix + "Supports Auto Range";

        private const string OutputFunctionsKey = Prefix + "Output Functions";
        #endregion

        #endregion

        #region Static data members

        private readonly string driverType;
        private readonly string productName;
        private readonly string driverVersion;
        private readonly double formatVersion;
        private readonly bool supportsSequenceMode;
        private readonly bool supportsSelfCalibration;
        private readonly bool supportsAutoRanging;
        private readonly IList<string> outputFunctions;
        /// <summary>
        /// Position in this list is the channel number passed to GetStaticSourceCapabilities, and
        /// its count is NumberOfChannels.
        /// </summary>
        private readonly IList<StaticSourceCapabilities> staticSourceCapabilities = new List<StaticSourceCapabilities>();
        private readonly IVpsMeasureCapabilitiesInformation vpsMeasureCapabilitiesInformation;
        #endregion

        #region Construction
        public StaticCapabilities(string capabilities)
        {
            // Malformed JSON is swallowed: every field assigned after the failing point keeps its
            // default (null strings, false, 0.0), the output function list is empty, and channels
            // parsed before the failure stay in the list.
            try
            {
                JsonParser parser = new JsonParser(capabilities);
                // A missing identity key falls back to an empty string, and a missing format
                // version falls back to 0.0.
                this.driverType = parser.TryGetValueForKeyOrDefault("Driver Type", string.Empty);
                this.productName = parser.TryGetValueForKeyOrDefault("Product Name", string.Empty);
                this.driverVersion = parser.TryGetValueForKeyOrDefault("Driver Version", string.Empty);
                this.formatVersion = parser.TryGetValueForKeyOrDefault("Format Version", 0.0);

                var channelKey = Prefix + "Channels";
                // The loop runs once per array element, and each StaticSourceCapabilities reads
                // its own entry from the parser by index i.
                var numberOfChannels = parser.GetArrayLength(channelKey);
                for (int i = 0; i < numberOfChannels; ++i)
                {
                    this.staticSourceCapabilities.Add(new StaticSourceCapabilities(parser, channelKey, i));
                }

                // Read from the same parser as the channels, so a JSON error raised here leaves
                // this field null.
                this.vpsMeasureCapabilitiesInformation = new VpsMeasureCapabilitiesInformation(parser);
                
                // A missing feature flag reads as false, so the device is treated as lacking that
                // feature.
                this.supportsSequenceMode = parser.TryGetValueForKeyOrDefault(SupportsSequenceModeKey, false);
                this.supportsSelfCalibration = parser.TryGetValueForKeyOrDefault(SupportsSelfCalibrationKey, false);
                this.supportsAutoRanging = parser.TryGetValueForKeyOrDefault(SupportsAutoRangeKey, false);
                // A missing key or a JSON error gives an empty list.
                this.outputFunctions = parser.TryGetValueForKeyOrDefault(OutputFunctionsKey, new List<string>());
            }
            catch (JsonReaderException)
            {
                // Without this assignment the field would stay null, and SupportedOperatingModes
                // would throw when it iterates.
                this.outputFunctions = new List<string>();
            }
        }
        #endregion

        #region Properties

        public string DriverType
        {
            get { return this.driverType; }
        }

        public string ProductName
        {
            get { return this.productName; }
        }

        public string DriverVersion
        {
            get { return this.driverVersion; }
        }

        public double FormatVersion
        {
            get { return this.formatVersion; }
        }

        public bool SupportsSequenceMode
        {
            get { return this.supportsSequenceMode; }
        }

        public bool SupportsSelfCalibration
        {
            get { return this.supportsSelfCalibration; }
        }

        public bool SupportsAutoRange
        {
            get { return this.supportsAutoRanging; }
        }

        public IEnumerable<OperatingMode> SupportedOperatingModes
        {
            get
            {
                // A new list is built on every get, so changes a caller makes to it do not affect
                // later reads.
                var enumList = new List<OperatingMode>();
                // outputFunctions is empty if the constructor hit a JSON error.
                foreach(var outputFunction in this.outputFunctions)
                {
                    // Names with no case here are skipped, and a repeated name adds its mode
                    // again. For example, "DC Voltage", "Other", "DC Current" gives
                    // MeasureAndWriteVoltage followed by MeasureAndWriteCurrent.
                    switch (outputFunction)
                    {
                        case "DC Voltage":
                            enumList.Add(OperatingMode.MeasureAndWriteVoltage);
                            break;
                        case "DC Current":
                            enumList.Add(OperatingMode.MeasureAndWriteCurrent);
                            break;
                        case "Pulse Voltage":
                            enumList.Add(OperatingMode.PulseMeasureAndWriteVoltage);
                            break;
                        case "Pulse Current":
                            enumList.Add(OperatingMode.PulseMeasureAndWriteCurrent);
                            break;
                    }
                }
                return enumList;
            }
        }
        
        public int NumberOfChannels
        {
            // Counts only the channels that were parsed, and this is the upper bound for
            // GetStaticSourceCapabilities.
            get { return this.staticSourceCapabilities.Count; }
        }

        #endregion

        public IVpsMeasureCapabilitiesInformation VpsMeasureCapabilitiesInformation
        {
            // This is null if parsing failed before the measure capabilities were read.
            get { return this.vpsMeasureCapabilitiesInformation; }
        }

        public StaticSourceCapabilities GetStaticSourceCapabilities(int channelNumber)
        {
            // Indexes the list directly, so a channelNumber outside 0 to NumberOfChannels minus
            // one throws ArgumentOutOfRangeException.
            return this.staticSourceCapabilities[channelNumber];
        }
    }
}
