/*
 * Holds capability metadata for one channel of one device. The constructor takes the defaults,
 * ranges, sense modes, transient modes and channel name from the StaticCapabilities entry for the
 * given channel number. Source is built from DeviceName and ChannelName on every read, so it
 * follows UpdateSource. IsSourceInUse asks the driver utility about that current Source each time
 * and caches nothing.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.MICapabilities.Common;
    using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
    using NationalInstruments.InstrumentFramework.Vps;

    /// <summary>
    /// Source capability metadata class for VPS. 
    /// </summary>
    internal sealed class SourceCapabilities : Vps.ISourceCapabilities, InstrumentFramework.ISourceCapabilities
    {
        #region Construction
        /// <summary>
        /// channelNumber is used as an index into the parsed channel list, so a value outside 0 to
        /// NumberOfChannels minus one throws ArgumentOutOfRangeException.
        /// </summary>
        public SourceCapabilities(MIDriverUtility driverUtility, string deviceName, int channelNumber, StaticCapabilities staticCapabilities)
        {
            this.DriverUtility = driverUtility;
            this.DeviceName = deviceName;
            var sourceCapabilities = staticCapabilities.GetStaticSourceCapabilities(channelNumber);
            this.AmperageLevelDefault = sourceCapabilities.AmperageLevelDefault;
            this.AmperageLevelRangeDefault = sourceCapabilities.AmperageLevelRangeDefault;
            this.AmperageLimitDefault = sourceCapabilities.AmperageLimitDefault;
            this.AmperageLimitRangeDefault = sourceCapabilities.AmperageLimitRangeDefault;
            this.AmperageLevelRanges = sourceCapabilities.AmperageLevelRanges;
            this.AmperageLimitRanges = sourceCapabilities.AmperageLimitRanges;
            this.ChannelName = sourceCapabilities.ChannelName;
            this.SupportsTracking = sourceCapabilities.SupportsTracking;
            this.SupportedTransientResponseModes = sourceCapabilities.SupportedTransientResponseModes;
            this.SupportedSenseModes = sourceCapabilities.SupportedSenseModes;
            this.VoltageLevelDefault = sourceCapabilities.VoltageLevelDefault;
            this.VoltageLevelRangeDefault = sourceCapabilities.VoltageLevelRangeDefault;
            this.VoltageLimitDefault = sourceCapabilities.VoltageLimitDefault;
            this.VoltageLimitRangeDefault = sourceCapabilities.VoltageLimitRangeDefault;
            this.VoltageLevelRanges = sourceCapabilities.VoltageLevelRanges;
            this.VoltageLimitRanges = sourceCapabilities.VoltageLimitRanges;
        }
        #endregion

        #region Properties

        public string DeviceName { get; private set; }

        public double AmperageLevelDefault { get; private set; }

        public IRange AmperageLevelRangeDefault { get; private set; }

        public double AmperageLimitDefault { get; private set; }

        public IRange AmperageLimitRangeDefault { get; private set; }

        public string ChannelName { get; private set; }

        public bool SupportsTracking { get; private set; }

        public double VoltageLevelDefault { get; private set; }

        public IRange VoltageLevelRangeDefault { get; private set; }

        public double VoltageLimitDefault { get; private set; }

        public IRange VoltageLimitRangeDefault { get; private set; }

        public IEnumerable<SenseMode> SupportedSenseModes { get; private set; }

        public IEnumerable<IRange> AmperageLevelRanges { get; private set; }

        public IEnumerable<IRange> AmperageLimitRanges { get; private set; }

        public IEnumerable<IRange> VoltageLevelRanges { get; private set; }

        public IEnumerable<IRange> VoltageLimitRanges { get; private set; }

        public IEnumerable<TransientResponseMode> SupportedTransientResponseModes { get; private set; }

        private MIDriverUtility DriverUtility { get; }

        public string Source
        {
            // Recomputed on each get, so after UpdateSource it yields the new device and channel
            // combination.
            get { return StringExtensions.GetSourceNameForDeviceNameAndChannelName(this.DeviceName, this.ChannelName); }
        }

        public IEnumerable<string> SupportedFunctions
        {
            get
            {
                // No functions are advertised, and callers get an empty sequence rather than null.
                return Enumerable.Empty<string>();
            }
        }

        public IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation
        {
            get
            {
                // No UI information is exposed, and callers get an empty sequence rather than
                // null.
                return Enumerable.Empty<IKeyedEnumValueInformation>();
            }
        }

        public uint SlotNumber
        {
            get
            {
                // No slot is tracked for these sources, so this is always uint.MaxValue.
                return uint.MaxValue;
            }
        }
        #endregion

        /// <summary>
        /// Only the two name parts are replaced, and the capability values still describe the
        /// channel chosen in the constructor.
        /// </summary>
        public void UpdateSource(string source)
        {
            this.DeviceName = StringExtensions.GetDeviceNameFromChannelSource(source);
            this.ChannelName = StringExtensions.GetChannelNameFromChannelSource(source);
        }

        private bool GetSessionReservedStatus()
        {
            // Looks up the reservation under the current Source, so renaming through UpdateSource
            // changes which session is checked.
            return this.DriverUtility.IsSessionReservedForSource(this.Source);
        }
        
        public bool IsSourceInUse
        {
            get
            {
                // Not cached, so each read queries the driver utility again.
                return GetSessionReservedStatus();
            }
        }
    }
}
