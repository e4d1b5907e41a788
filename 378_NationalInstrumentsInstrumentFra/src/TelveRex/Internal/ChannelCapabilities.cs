/*
 * Describes a single channel of a device as a source, exposing a "device/channel" name and fixed
 * empty or constant values for functions, UI information, slot number and in-use state.
 * UpdateSource replaces both name parts by splitting a new source string.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// Source capabilities for each individual channel.
    /// </summary>
    internal sealed class ChannelCapabilities : ISourceCapabilities
    {
        public ChannelCapabilities(string deviceName, string channelName)
        {
            DeviceName = deviceName;
            Name = channelName;
        }

        public string DeviceName { get; private set; }

        public string Name { get; private set; }

        const string SessionNameDelimiter = "/";
        /// <summary>
        /// Built on each read, so "Dev1" and "0" give "Dev1/0" and the value follows any
        /// UpdateSource call.
        /// </summary>
        public string Source => $"{DeviceName}{SessionNameDelimiter}{Name}";

        public IEnumerable<string> SupportedFunctions => Enumerable.Empty<string>();

        public IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation => Enumerable.Empty<IKeyedEnumValueInformation>();

        public uint SlotNumber => uint.MaxValue;

        public bool IsSourceInUse => false;

        public void UpdateSource(string source)
        {
            // Both parts come from the same string, so the device and channel names always change
            // together.
            DeviceName = StringExtensions.GetDeviceNameFromChannelSource(source);
            Name = StringExtensions.GetChannelNameFromChannelSource(source);
        }
    }
}
