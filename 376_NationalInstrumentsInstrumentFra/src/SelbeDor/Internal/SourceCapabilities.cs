/*
 * Describes a single placeholder source of a device. The channel name starts as "0" and the slot
 * number is uint.MaxValue. No functions or UI information are listed, and the source never reports
 * being in use.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.Internal;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    sealed class SourceCapabilities : ISourceCapabilities
    {
        public SourceCapabilities(string deviceName)
        {
            DeviceName = deviceName; 
            Name = "0";
        }

        public string DeviceName { get; private set; }
        public string Name { get; private set; }
        /// <summary>
        /// Recomputed on each read from DeviceName and Name, so it follows any UpdateSource call.
        /// </summary>
        public string Source { get { return StringExtensions.GetSourceNameForDeviceNameAndChannelName(DeviceName, Name); } }
        public uint SlotNumber { get { return uint.MaxValue; } }
        public IEnumerable<string> SupportedFunctions { get { return Enumerable.Empty<string>(); } }
        public IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation { get { return Enumerable.Empty<IKeyedEnumValueInformation>(); } }
        public bool IsSourceInUse { get { return false; } }
        /// <summary>
        /// Splits a full source string back into its device and channel names.
        /// </summary>
        public void UpdateSource(string source)
        {
            DeviceName = source.GetDeviceNameFromChannelSource();
            Name = source.GetChannelNameFromChannelSource();
        }
    }
}
