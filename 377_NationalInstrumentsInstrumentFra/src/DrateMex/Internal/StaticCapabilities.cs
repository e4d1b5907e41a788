/*
 * Parses a JSON device-capabilities string into read-only values and keeps one parsed result per
 * product ID. StaticCapabilitiesFactory.GetCapabilities first looks in a shared dictionary under a
 * lock. On a miss it calls the native capabilities wrapper twice: once to learn the needed buffer
 * size, then again to fill a buffer of that size. It then parses the text into a
 * StaticCapabilities and stores it. StaticCapabilities reads top-level keys and keys under the
 * "FGen Device Capabilities" section, and builds one StaticSourceCapabilities per entry in that
 * section's channel list.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.DrateMexCapabilities.Internal;
using NationalInstruments.ModularInstruments.DrateMex;
using Newtonsoft.Json;
using System.Text;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    // This class will parse the device capabilities string and expose the information as properties
    internal sealed class StaticCapabilities
    {
        private readonly string driverType;
        private readonly string productName;
        private readonly string driverVersion;
        private readonly double formatVersion;
        private readonly bool supportsChannelBasedSessions;
        private readonly bool supportsAnalogFilter;
        private readonly bool supportsDigitalFilter;
        private readonly double maximumSampleRate;
        private readonly IList<StaticSourceCapabilities> staticSourceCapabilities = new List<StaticSourceCapabilities>();

        private const string PropertyDelimiter = ".";

        /// <summary>
        /// If a JsonReaderException is thrown anywhere in the try block, fields not yet assigned
        /// keep their defaults (null strings, 0 numbers, false flags) and any channels already
        /// added stay in the list.
        /// </summary>
        public StaticCapabilities(string capabilities)
        {
            try
            {
                JsonParser jsonObject = new JsonParser(capabilities);
                // Nested keys are addressed by joining the section and key name with the
                // delimiter, for example "FGen Device Capabilities.Max Sample Rate".
                string topSection = "FGen Device Capabilities" + PropertyDelimiter;

                driverType = jsonObject.GetValueForKey<string>("Driver Type");
                productName = jsonObject.GetValueForKey<string>("Product Name");
                driverVersion = jsonObject.GetValueForKey<string>("Driver Version");
                formatVersion = jsonObject.GetValueForKey<double>("Format Version");
                supportsChannelBasedSessions = jsonObject.GetValueForKey<bool>(topSection + "Supports Channel Based Sessions");
                maximumSampleRate = jsonObject.GetValueForKey<double>(topSection + "Max Sample Rate");
                supportsAnalogFilter = jsonObject.GetValueForKey<bool>(topSection + "Supports Analog Filter");
                supportsDigitalFilter = jsonObject.GetValueForKey<bool>(topSection + "Supports Digital Filter");

                string key = topSection + "Channel List";
                int[] channelNumbers = jsonObject.GetValueForKey<int[]>(key);
                // Channels are appended in list order, so a list position maps to its channel. The
                // channel number itself is passed as text for the per-channel lookup.
                for (int i = 0; i < channelNumbers.Length; i++)
                {
                    StaticSourceCapabilities sourceCapabilities = new StaticSourceCapabilities(jsonObject, channelNumbers[i].ToString());
                    staticSourceCapabilities.Add(sourceCapabilities);
                }
            }
            catch (JsonReaderException)
            {
                // This section will come if the device capabilities return an empty string
            }
        }

        public string DriverType
        {
            get
            {
                return this.driverType;
            }
        }

        public string ProductName
        {
            get
            {
                return this.productName;
            }
        }

        public string DriverVersion
        {
            get
            {
                return this.driverVersion;
            }
        }

        public double FormatVersion
        {
            get
            {
                return this.formatVersion;
            }
        }

        /// <summary>
        /// Counts the parsed channel entries, so it is 0 when parsing stopped before the channel
        /// list was read.
        /// </summary>
        public int NumberOfChannels
        {
            get
            {
                return this.staticSourceCapabilities.Count;
            }
        }

        public bool SupportsChannelBasedSessions
        {
            get
            {
                return this.supportsChannelBasedSessions;
            }
        }

        public bool SupportsAnalogFilter
        {
            get
            {
                return this.supportsAnalogFilter;
            }
        }

        public bool SupportsDigitalFilter
        {
            get
            {
                return this.supportsDigitalFilter;
            }
        }

        public double MaximumSampleRate
        {
            get
            {
                return this.maximumSampleRate;
            }
        }

        /// <summary>
        /// Indexes by position in the parsed channel list, not by channel number. For a list [2,
        /// 5], an argument of 1 returns channel 5's capabilities. An index outside
        /// 0..NumberOfChannels-1 makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public StaticSourceCapabilities GetStaticSourceCapabilities(int channelNumber)
        {
            return staticSourceCapabilities[channelNumber];
        }
    }

    internal sealed class StaticCapabilitiesFactory
    {

        /// <summary>
        /// Private so that Instance is the only object of this type.
        /// </summary>
        private StaticCapabilitiesFactory()
        {
        }

        public static StaticCapabilitiesFactory Instance
        {
            get { return instance; }
        }

        public StaticCapabilities GetCapabilities(ulong productID)
        {
            StaticCapabilities capabilities;
            bool cached;
            // The lock covers only dictionary access; the native calls and parsing run outside it.
            // Two threads missing the same product ID together can each build a result, and the
            // later store replaces the earlier.
            lock (cache)
            {
                cached = cache.TryGetValue(productID, out capabilities);
            }

            if (cached)
            {
                return capabilities;
            }
            else
            {
                // The first call passes a zero size, and the bufferSize it returns by reference
                // becomes the capacity of the buffer used in the second call.
                uint bufferSize = 0;
                StringBuilder buffer = new StringBuilder();
                try
                {
                    DrateMexCapabilitiesWrapper.GetCapabilities((uint)productID, 0, ref bufferSize, ref buffer);
                }
                catch (System.DllNotFoundException) { }
                catch (System.EntryPointNotFoundException) { }

                // If the native library or entry point is missing, the exceptions are swallowed
                // and bufferSize stays 0. The buffer then stays empty, and the resulting
                // StaticCapabilities holds only default values.
                StringBuilder deviceCapabilities = new StringBuilder((int)bufferSize);

                try
                {
                    uint actualBufferSize = 0;
                    DrateMexCapabilitiesWrapper.GetCapabilities((uint)productID, bufferSize, ref actualBufferSize, ref deviceCapabilities);
                }
                catch (System.DllNotFoundException) { }
                catch (System.EntryPointNotFoundException) { }

                capabilities = new StaticCapabilities(deviceCapabilities.ToString());

                lock (cache)
                {
                    // Assigning through the indexer overwrites an entry another thread may have
                    // stored meanwhile, instead of throwing on the duplicate key. Results built
                    // from an empty buffer are cached too.
                    cache[productID] = capabilities;
                }

                return capabilities;
            }
        }

        /// <summary>
        /// Shared by all callers for the life of the process. Entries are never removed.
        /// </summary>
        private static IDictionary<ulong, StaticCapabilities> cache = new Dictionary<ulong, StaticCapabilities>();
        private static StaticCapabilitiesFactory instance = new StaticCapabilitiesFactory();
    }
}
