using System;
using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Restricted;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Contains extension methods for strings.
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// Shared by every extension method below, so all source parsing goes through one cached
        /// parser.
        /// </summary>
        private static CachedSourceParser _sourceParser = new CachedSourceParser();

        /// <summary>
        /// Determines whether this source is pointing to the same signal as another source.
        /// This method assumes that this source is a hardware source
        /// (i.e. of type HardwareChannelSource, HardwareExportedSource or HardwareImportSource or HardwarePropertySource) and 
        /// is agnostic fo the other source.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="otherSource"></param>
        /// <returns />
        internal static bool IsMatchingSource(this string source, string otherSource)
        {
            string deviceName, portName, channelName;
            if (!TryParseSource(source, out deviceName, out portName, out channelName))
                return false;

            string otherDeviceName, otherPortName, otherChannelName;
            if (!TryParseSource(otherSource, out otherDeviceName, out otherPortName, out otherChannelName))
                return false;

            // The device name is ignored, so "/Dev1/ai0" and "/Dev2/ai0" count as matching; either
            // source failing to parse gives false.
            return portName.Equals(otherPortName) && channelName.Equals(otherChannelName);
        }

        /// <summary>
		/// Creates a device agnostic source string.
		/// </summary>
        /// <param name="source"></param>
		/// <returns>The device agnostic source.</returns>
		internal static string GetDeviceAgnosticSource(this string source)
        {
            string deviceName, portName, channelName;
            // An unparsable source is returned unchanged instead of failing.
            if (!TryParseSource(source, out deviceName, out portName, out channelName))
                return source;

            // A source with no port yields "/ai0"; one with a port yields "/port0/line1".
            if (!portName.IsEmpty())
                portName = "/" + portName;
            return portName + "/" + channelName;
        }

        /// <summary>
        /// Transforms a raw source string into device specific one
        /// Example: /ai0 - > /Dev1/ai0
        /// </summary>
        /// <param name="source"></param>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        internal static string FormatDeviceSpecificSource(this string source, string deviceName)
        {
            // Leading slashes are trimmed so "/ai0" and "ai0" both become "Dev1/ai0" and never
            // contain a double slash.
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}/{1}",
                deviceName,
                source.TrimStart('/'));
        }

        /// <summary>
        /// Parses a string that has a numeric suffix returns the suffix.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="suffix"></param>
        /// <returns></returns>
        internal static bool TryParseNumberSuffix(this string source, out string suffix)
        {
            // Matches numbers at the end of strings
            var regex = @"(\d+)$";

            // Only trailing digits are captured, so "port12" gives "12" and "ai0x" fails.
            var match = Regex.Match(source, regex);
            if (!match.Success)
            {
                suffix = string.Empty;
                return false;
            }

            suffix = match.Groups[1].Value;
            return true;
        }

        /// <summary>
        /// Parses a source string into its device, port and channel names.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="deviceName"></param>
        /// <param name="portName"></param>
        /// <param name="channelName"></param>
        /// <returns></returns>
        internal static bool TryParseSource(this string source, out string deviceName, out string portName, out string channelName)
        {
            return _sourceParser.TryParseSource(source, out deviceName, out portName, out channelName);
        }

        /// <summary>
		/// Gets the device name from the a source.
		/// </summary>
		/// <param name="source"></param>
		/// <returns>The device name in the source.</returns>
		internal static string GetDeviceNameFromSource(this string source)
        {
            string deviceName, portName, channelName;

            // A source that fails to parse gives an empty string, which is indistinguishable from
            // a parsed source with an empty part.
            if (!TryParseSource(source, out deviceName, out portName, out channelName))
                return string.Empty;

            return deviceName;
        }

        /// <summary>
		/// Gets the port name from a source.
		/// </summary>
		/// <param name="source"></param>
		/// <returns>The port name in the source.</returns>
		internal static string GetPortNameFromSource(this string source)
        {
            string deviceName, portName, channelName;
            if (!TryParseSource(source, out deviceName, out portName, out channelName))
                return string.Empty;

            return portName;
        }

        /// <summary>
		/// Gets the channel name from a source.
		/// </summary>
		/// <param name="source"></param>
		/// <returns>The channel number in the source.</returns>
		internal static string GetChannelNameFromSource(this string source)
        {
            string deviceName, portName, channelName;
            if (!TryParseSource(source, out deviceName, out portName, out channelName))
                return string.Empty;

            return channelName;
        }

        /// <summary>
        /// Create a new source with the new device name substituted for the old one.
        /// </summary>
        internal static bool TryGetRenamedSource(this string source, string oldDeviceName, string newDeviceName, out string renamedSource)
        {
            // The old name must sit at the very start, followed by one or more slashes, so a name
            // that only appears later in the path is not renamed. The name is inserted without
            // escaping, so regex characters in it act as pattern syntax.
            var deviceNamePattern = string.Format(CultureInfo.InvariantCulture, @"^({0})\{1}+", oldDeviceName, '/');

            if (!Regex.Match(source, deviceNamePattern).Success)
            {
                renamedSource = string.Empty;
                return false;
            }

            // The anchored check above guarantees the first occurrence is the leading device name,
            // so replacing just that one is enough.
            renamedSource = source.ReplaceFirstMatch(oldDeviceName, newDeviceName);
            return true;
        }
    
        /// <summary>
        /// Replaces the first instance of the given pattern.
        /// </summary>
        private static string ReplaceFirstMatch(this string source, string oldValue, string newValue)
        {
            // Uses an ordinal-or-culture IndexOf as the framework default; the first occurrence
            // only is replaced.
            int firstMatch = source.IndexOf(oldValue);
            return firstMatch < 0 ? source : source.Substring(0, firstMatch) + newValue + source.Substring(firstMatch + oldValue.Length);
        }

        internal static string FormatAccessoryLabel(this string accessoryLabel)
        {
            // Only these two accessory models, followed by an underscore and one word character,
            // are reformatted; other labels come back unchanged.
            var regex = new Regex(@"^(NI RM-24999|NI RM-4339)_(\w)");
            var match = regex.Match(accessoryLabel);

            if (match.Success)
            {
                var model = match.Groups[1];
                var position = match.Groups[2];

                return $"{model} {string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.AccessoryPosition, position)}";
            }

            return accessoryLabel;
        }

        /// <summary>
        /// Parses out the port and channel numbers from a source string
        /// </summary>
        /// <param name="source"></param>
        /// <param name="portNumber"></param>
        /// <param name="lineNumber"></param>
        /// <returns></returns>
        internal static bool TryGetPortAndLineNumberFromSource(this string source, out int portNumber, out int lineNumber)
        {
            portNumber = 0;
            lineNumber = 0;

            string portName,
                   lineName,
                   portNumberSuffix,
                   lineNumberSuffix,
                   deviceName;

            // Port and line both need a numeric suffix; for example "port1/line3" gives port 1 and
            // line 3.
            if (!TryParseSource(source, out deviceName, out portName, out lineName)
                || !TryParseNumberSuffix(portName, out portNumberSuffix)
                || !TryParseNumberSuffix(lineName, out lineNumberSuffix))
            {
                return false;
            }

            // The out values stay 0 on any failure, including a suffix too large for an int.
            return int.TryParse(portNumberSuffix, out portNumber) && int.TryParse(lineNumberSuffix, out lineNumber);
        }
    }
}
