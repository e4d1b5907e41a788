/*
 * Supplies test doubles and canned capability data for the function generator plug-in.
 * CapabilitiesJson writes a JSON description of a two-channel device into
 * StaticCapabilitiesFactory's private static per-product cache, and Device does this before asking
 * a new DriverFactory for that product's capabilities. FakeDeviceManager and
 * FakeCreationInformation are handed to the factory to supply device data and record what is
 * asked. FakeDeviceDescriptor answers the panel's source query, and FakeSessionInformationFunction
 * follows a size-then-fetch pattern. The cache is a static field, so an entry lasts for the
 * process and a later write for the same identifier replaces it.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using NationalInstruments.InstrumentFramework.DrateMex.Internal;

namespace NationalInstruments.InstrumentFramework.DrateMex.Tests
{
    /// <summary>A two-channel function generator's capabilities in the capabilities provider's JSON form.</summary>
    internal static class CapabilitiesJson
    {
        /// <summary>
        /// The six function names listed here each have an entry under Function Capabilities in
        /// TwoChannelFgen.
        /// </summary>
        public const string SupportedFunctions = @"""Supported Functions"": [ ""Sine"", ""Square"", ""Sawtooth"", ""Inverted Sawtooth"", ""DC Voltage"", ""User-defined"" ]";

        /// <summary>
        /// Constraint Value takes three shapes: a two-element range, a list of discrete values, or
        /// a single number. One Sine amplitude constraint also carries its own Frequency Range.
        /// Channel List gives the two channel numbers.
        /// </summary>
        public const string TwoChannelFgen = @"{
  ""Driver Type"": ""NI-FGEN"",
  ""Product Name"": ""NI PXIe-5413"",
  ""Driver Version"": ""18.1"",
  ""Format Version"": 1.0,
  ""FGen Device Capabilities"": {
    ""Supports Channel Based Sessions"": true,
    ""Max Sample Rate"": 800000000.0,
    ""Supports Analog Filter"": true,
    ""Supports Digital Filter"": false,
    ""Channel List"": [ 0, 1 ],
    " + SupportedFunctions + @",
    ""Supported Load Impedance Modes"": [ ""Same As Output"", ""Open"", ""Custom"" ],
    ""Supported Output Impedances"": [ 50.0, 75.0 ],
    ""Supported Terminal Configurations"": [ ""Single-Ended Terminal Configuration"", ""Differential Terminal Configuration"" ],
    ""Supports Arb Mode"": true,
    ""Function Capabilities"": {
      ""Sine"": {
        ""Frequency Range"": [ 0.0, 20000000.0 ],
        ""Amplitude Constraints"": [
          { ""Frequency Range"": [ 0.0, 1000000.0 ], ""Constraint Type"": ""Voltage Divider"", ""Constraint Value"": [ 0.0, 24.0 ] },
          { ""Constraint Type"": ""Constant Range"", ""Constraint Value"": [ 0.0, 5.0 ] }
        ],
        ""Offset Constraints"": [ { ""Constraint Type"": ""Voltage Divider Including Amplitude"", ""Constraint Value"": [ 0.0, 24.0 ] } ]
      },
      ""Square"": {
        ""Frequency Range"": [ 0.0, 10000000.0 ],
        ""Amplitude Constraints"": [ { ""Constraint Type"": ""Voltage Divider Including Offset"", ""Constraint Value"": [ 0.0, 24.0 ] } ],
        ""Offset Constraints"": [ { ""Constraint Type"": ""Fraction Of Amplitude Range"", ""Constraint Value"": 0.5 } ],
        ""Duty Cycle Constraints"": [ { ""Constraint Type"": ""Munich Duty Cycle Formula"", ""Constraint Value"": 0.00001 } ]
      },
      ""Sawtooth"": {
        ""Frequency Range"": [ 0.0, 1000000.0 ],
        ""Amplitude Constraints"": [ { ""Constraint Type"": ""Discrete"", ""Constraint Value"": [ 1.0, 2.0, 4.0 ] } ],
        ""Offset Constraints"": [ { ""Constraint Type"": ""Quadratic"", ""Constraint Value"": 1.0 } ]
      },
      ""Inverted Sawtooth"": { ""Frequency Range"": [ 0.0, 1000000.0 ] },
      ""DC Voltage"": { ""Frequency Range"": [ 0.0, 0.0 ] },
      ""User-defined"": {
        ""Frequency Range"": [ 0.0, 1000000.0 ],
        ""Output Buffer Constraints"": [ { ""Constraint Type"": ""Constant Range"", ""Constraint Value"": [ 2.0, 65536.0 ] } ]
      }
    }
  }
}";

        /// <summary>
        /// The capabilities provider is a native library that is not installed here: its answer for a product is put in
        /// the factory's per-product cache, where the provider's answer is kept.
        /// </summary>
        public static void Provide(ulong productId, string json)
        {
            // GetField returns null if the field is renamed, and GetValue then throws
            // NullReferenceException, so every test that seeds the cache depends on this exact
            // private name and dictionary type.
            var cache = (IDictionary<ulong, StaticCapabilities>)typeof(StaticCapabilitiesFactory)
                .GetField("cache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The lock is taken on the dictionary instance itself, because Dictionary does not
            // support concurrent writes.
            lock (cache)
            {
                // The indexer replaces any entry already stored, so repeated calls for one
                // identifier keep the last JSON.
                cache[productId] = new StaticCapabilities(json);
            }
        }

        /// <summary>
        /// The optional arguments default to a new creation record and a new device manager. A
        /// supplied creation record is changed in place: its ProductIdentifier is overwritten with
        /// productId.
        /// </summary>
        public static DeviceCapabilities Device(ulong productId, FakeCreationInformation information = null, FakeDeviceManager deviceManager = null)
        {
            Provide(productId, TwoChannelFgen);
            information = information ?? new FakeCreationInformation();
            information.ProductIdentifier = productId;
            // The cast throws InvalidCastException if the factory returns a different capabilities
            // type.
            return (DeviceCapabilities)new DriverFactory().GetDeviceCapabilities(deviceManager ?? new FakeDeviceManager(), information);
        }
    }

    /// <summary>The host's device list, handed to the plug-in: one product name, and the device capabilities it was given.</summary>
    internal sealed class FakeDeviceManager : IDeviceManager
    {
        /// <summary>
        /// Every identification passed to the identification overload is recorded in call order, so
        /// tests can check which device and product the plug-in looked up. The other lookups record
        /// nothing.
        /// </summary>
        public readonly List<DeviceIdentificationInformation> Asked = new List<DeviceIdentificationInformation>();

        public string ProductName { get; set; } = "PXIe-5413";

        public IDeviceCapabilities Capabilities { get; set; }

        public IDeviceInformation GetDeviceInformation(DeviceIdentificationInformation deviceIdentificationInformation)
        {
            Asked.Add(deviceIdentificationInformation);
            // Only ProductName is set, so Name stays null and ProductIdentifier stays 0.
            return new Info { ProductName = ProductName };
        }

        // The framework's device lookups by name and by filter, which this plug-in does not make.
        public IDeviceInformation GetDeviceInformation(string deviceName) => null;

        public IDeviceInformation GetDeviceInformation(System.Func<IDeviceInformation, bool> predicate, DeviceType deviceType) => null;

        /// <summary>
        /// Both capabilities lookups ignore their argument and return the same object, which is
        /// null until a test sets Capabilities.
        /// </summary>
        public IDeviceCapabilities GetDeviceCapabilities(DeviceIdentificationInformation deviceIdentificationInformation) => Capabilities;

        public IDeviceCapabilities GetDeviceCapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return Capabilities;
        }

        public void GetModelNamesForSource(SourceIdentificationInformation sourceIdentificationInformation, out string deviceModelName, out string accessoryModelName)
        {
            deviceModelName = ProductName;
            accessoryModelName = string.Empty;
        }

        private sealed class Info : IDeviceInformation
        {
            public string Name { get; set; }

            public string ProductName { get; set; }

            public ulong ProductIdentifier { get; set; }
        }
    }

    /// <summary>
    /// ProductIdentifier starts at 0 and is set by CapabilitiesJson.Device. The device counts as
    /// present unless a test changes DevicePresence.
    /// </summary>
    internal sealed class FakeCreationInformation : IDeviceCreationInformation
    {
        public string DeviceName { get; set; } = "Dev1";

        public ulong ProductIdentifier { get; set; }

        public string ProductName { get; set; } = "NI PXIe-5413";

        public DevicePresence DevicePresence { get; set; } = DevicePresence.Present;

        public string SerialNumber { get; set; }

        public IHelpSource HelpSource { get; set; }

        public string ChassisOrParentName { get; set; }

        public ulong ChassisNumber { get; set; }

        public ulong ChassisOrParentSlot { get; set; }
    }

    /// <summary>A device as the host lists it for the function generator panel.</summary>
    internal sealed class FakeDeviceDescriptor : IDeviceDescriptor
    {
        public string DeviceName { get; set; } = "Dev1";

        public IDeviceCapabilities FirstDeviceCapabilities { get; set; }

        public string[] Sources { get; set; } = { "Dev1/0", "Dev1/1" };

        /// <summary>
        /// Only an exact, case-sensitive match on the panel type returns the sources; any other
        /// value, including null, gets an empty array.
        /// </summary>
        public IEnumerable<string> SourcesForSfpType(string softFrontPanelType)
        {
            return softFrontPanelType == "NationalInstruments.InstrumentFramework.Fgen" ? Sources : new string[0];
        }
    }

    /// <summary>Plays the driver's open-session function: a size query (zero buffer), then the fetch.</summary>
    internal sealed class FakeSessionInformationFunction
    {
        public string Json { get; set; } = string.Empty;

        /// <summary>
        /// Every call reports the needed size as the string's character count, but text is appended
        /// only when bufferSize is nonzero. For example, with a 120-character Json, a call with 0
        /// leaves json empty and reports 120; a second call with 120 appends all 120 characters.
        /// The status is always 0.
        /// </summary>
        public int GetOpenSessionsInformation(string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded)
        {
            bufferSizeNeeded = (uint)Json.Length;
            if (bufferSize != 0)
            {
                json.Append(Json);
            }
            return 0;
        }
    }
}
