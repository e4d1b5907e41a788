/*
 * Supplies what the plug-in tests hand to the driver factory: DMM capabilities JSON, a device
 * manager and creation information with fixed answers, and a function that answers the driver's
 * open-sessions query from a string. Capabilities reach the factory through its static per-product
 * cache. Device therefore calls Provide before GetDeviceCapabilities, and a later call for the
 * same product replaces the earlier entry. FakeDeviceManager records the identification it is
 * asked about, so a test can tell whether a code path consulted the host.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using NationalInstruments.InstrumentFramework.SelbeDor.Internal;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Tests
{
    /// <summary>A DMM's capabilities in the capabilities provider's JSON form.</summary>
    internal static class CapabilitiesJson
    {
        /// <summary>
        /// This is its own constant, spliced into Dmm. Its entries differ in which keys they give,
        /// down to Temperature, which has nothing but its name.
        /// </summary>
        public const string Functions = @"""Functions Supported"": [
      { ""Function"": ""DC Voltage"",
        ""Default Range"": { ""Label"": ""10 V"", ""Range"": [ -10.0, 10.0 ], ""Input Resistance"": [ 10000000.0, 10000000000.0 ] },
        ""Ranges"": [ { ""Label"": ""Auto"", ""Range"": [ -1000.0, 1000.0 ] }, { ""Label"": ""100 mV"", ""Range"": [ -0.1, 0.1 ], ""Input Resistance"": [ 10000000.0 ] } ],
        ""Digits Of Resolution"": [ 4.5, 5.5, 7.5 ] },
      { ""Function"": ""AC Voltage"", ""Default Range"": { ""Label"": ""Auto Once"", ""Range"": [ 0.0, 700.0 ] }, ""Digits Of Resolution"": [ 6.5, 7.5 ] },
      { ""Function"": ""2-Wire Resistance"", ""Default Range"": { ""Label"": ""1 kOhm"", ""Range"": [ 0.0, 1000.0 ] },
        ""Ranges"": [ { ""Label"": ""1 MOhm"", ""Range"": [ 0.0, 1000000.0 ] } ] },
      { ""Function"": ""Frequency"", ""Default Range"": { ""Label"": ""Auto"", ""Range"": [ 1.0, 500000.0 ] },
        ""Default Frequency Voltage Range"": { ""Label"": ""10 V"", ""Range"": [ 0.0, 10.0 ] },
        ""Frequency Voltage Ranges"": [ { ""Label"": ""100 mV"", ""Range"": [ 0.0, 0.1 ] } ] },
      { ""Function"": ""Temperature"" }
    ]";

        /// <summary>
        /// Both parts are constants, so the concatenation is a compile-time constant and can serve
        /// as Device's default argument.
        /// </summary>
        public const string Dmm = @"{
  ""Driver Type"": ""SELBEDOR"",
  ""Product Name"": ""NI PXIe-4081"",
  ""Driver Version"": ""18.1"",
  ""Format Version"": 1.0,
  ""DMM Device Capabilities"": {
    " + Functions + @",
    ""Input Frequency Range"": [ 1.0, 300000.0 ],
    ""Supports Fetch During Auto Range"": true,
    ""Supports Offset Compensated Ohms"": true,
    ""Supports Configurable Digits During Auto Range"": false,
    ""Auto Zero"": [ ""Auto"", ""Off"", ""On"", ""Once"", ""Sometimes"" ],
    ""DC Noise Rejection"": [ ""Normal"", ""Second Order"", ""High Order"" ],
    ""Supports ADC Cal"": true,
    ""Max Aperture Time"": ""2""
  }
}";

        /// <summary>
        /// The capabilities provider is a native library that is not installed here: its answer for a product is put in
        /// the factory's per-product cache, where the provider's answer is kept.
        /// </summary>
        public static void Provide(ulong productId, string json)
        {
            // The private static field is read by reflection. If the field is renamed, GetField
            // returns null and GetValue then throws NullReferenceException.
            var cache = (IDictionary<ulong, StaticCapabilities>)typeof(StaticCapabilitiesFactory)
                .GetField("staticCapabilitiesForProductID", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The lock is taken on the dictionary object itself, so this write is serialized with
            // any other code that locks the same instance.
            lock (cache)
            {
                // The indexer replaces an earlier entry for the product instead of throwing on a
                // duplicate key.
                cache[productId] = new StaticCapabilities(json);
            }
        }

        public static DeviceCapabilities Device(ulong productId, string json = Dmm, FakeCreationInformation information = null)
        {
            Provide(productId, json);
            // A null argument gets a default with device name "Dev1". In either case
            // ProductIdentifier is overwritten with productId, so the factory finds the entry just
            // written.
            information = information ?? new FakeCreationInformation();
            information.ProductIdentifier = productId;
            return (DeviceCapabilities)new DriverFactory().GetDeviceCapabilities(new FakeDeviceManager(), information);
        }
    }

    /// <summary>The host's device list, handed to the plug-in: one product name, and the device capabilities it was given.</summary>
    internal sealed class FakeDeviceManager : IDeviceManager
    {
        /// <summary>
        /// Only the overload taking DeviceIdentificationInformation adds to this list; the name and
        /// predicate overloads do not.
        /// </summary>
        public readonly List<DeviceIdentificationInformation> Asked = new List<DeviceIdentificationInformation>();

        /// <summary>
        /// This is null until a test sets it, and both capability queries return this same value.
        /// </summary>
        public IDeviceCapabilities Capabilities { get; set; }

        public IDeviceInformation GetDeviceInformation(DeviceIdentificationInformation deviceIdentificationInformation)
        {
            Asked.Add(deviceIdentificationInformation);
            // The product name here lacks the "NI " prefix that FakeCreationInformation's default
            // has, and ProductIdentifier stays zero.
            return new Info { Name = deviceIdentificationInformation.DeviceName, ProductName = "PXIe-4081" };
        }

        public IDeviceInformation GetDeviceInformation(string deviceName) => new Info { Name = deviceName, ProductName = "PXIe-4081" };

        /// <summary>
        /// Always returns null, so a predicate search finds no device.
        /// </summary>
        public IDeviceInformation GetDeviceInformation(System.Func<IDeviceInformation, bool> predicate, DeviceType deviceType) => null;

        public IDeviceCapabilities GetDeviceCapabilities(DeviceIdentificationInformation deviceIdentificationInformation) => Capabilities;

        public IDeviceCapabilities GetDeviceCapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation) => Capabilities;

        public void GetModelNamesForSource(SourceIdentificationInformation sourceIdentificationInformation, out string deviceModelName, out string accessoryModelName)
        {
            deviceModelName = "PXIe-4081";
            accessoryModelName = string.Empty;
        }

        private sealed class Info : IDeviceInformation
        {
            public string Name { get; set; }

            public string ProductName { get; set; }

            public ulong ProductIdentifier { get; set; }
        }
    }

    internal sealed class FakeCreationInformation : IDeviceCreationInformation
    {
        /// <summary>
        /// The defaults describe a present NI PXIe-4081 named Dev1. ProductIdentifier stays zero
        /// unless a test sets it.
        /// </summary>
        public string DeviceName { get; set; } = "Dev1";

        public ulong ProductIdentifier { get; set; }

        public string ProductName { get; set; } = "NI PXIe-4081";

        public DevicePresence DevicePresence { get; set; } = DevicePresence.Present;

        public string SerialNumber { get; set; }

        public IHelpSource HelpSource { get; set; }

        public string ChassisOrParentName { get; set; }

        public ulong ChassisNumber { get; set; }

        public ulong ChassisOrParentSlot { get; set; }
    }

    /// <summary>Plays the driver's open-session function: a size query (zero buffer), then the fetch.</summary>
    internal sealed class FakeSessionInformationFunction
    {
        public string Json { get; set; } = string.Empty;

        /// <summary>
        /// Every call reports the length of Json as the size needed. The whole string is appended
        /// only when the buffer size is nonzero, whatever that size is, and zero is always
        /// returned. With Json empty the size needed is 0.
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
