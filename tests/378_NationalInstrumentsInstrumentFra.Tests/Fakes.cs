/*
 * Provides test doubles and fixtures that let the plug-in run without hardware or its native
 * libraries. CapabilitiesJson holds a two-channel digitizer description. Parse edits that text by
 * find-and-replace pairs and converts it, Provide writes the result into the factory's private
 * static cache by reflection, and Device does both before asking a new DriverFactory for the
 * device's capabilities. FakeDeviceManager answers the plug-in's device queries from settable
 * properties and logs most of them in Asked, so tests can check which queries came and in what
 * order. FakeSessionInformationFunction replays the driver's two-step size-then-fetch session
 * query from a settable JSON string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using NationalInstruments.InstrumentFramework.TelveRex.Internal;
using Xunit;

// The capabilities cache the tests fill is the plug-in's static one, which it reads without a lock.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.InstrumentFramework.TelveRex.Tests
{
    /// <summary>A two-channel digitizer's capabilities in the capabilities provider's JSON form.</summary>
    internal static class CapabilitiesJson
    {
        /// <summary>The 1 Mohm input's vertical capabilities: the device's widest bandwidth, no offsets, ground coupling.</summary>
        public const string OneMegohmInput = @", { ""Input Impedance"": 1000000, ""Bandwidths"": [ 20000000.0, 150000000.0 ], ""Default Bandwidth"": 20000000.0, ""Full Bandwidth"": 150000000.0,
        ""Vertical Ranges"": [ 0.2, 1.0, 2.0, 10.0, 20.0 ], ""Vertical Offsets"": [ ], ""Couplings"": [ ""AC"", ""DC"", ""GND"" ] }";

        /// <summary>
        /// The second vertical entry is spliced in from OneMegohmInput. The trigger list includes
        /// one type with no source list at all and one with an empty list.
        /// </summary>
        public const string TwoChannelScope = @"{
  ""Driver Type"": ""NI-SCOPE"",
  ""Driver Version"": ""18.1"",
  ""Format Version"": 1.0,
  ""Product Name"": ""NI PXIe-5122"",
  ""HSD Device Capabilities"": {
    ""Channel List"": [ ""0"", ""1"" ],
    ""Vertical Capabilities"": [
      { ""Input Impedance"": 50, ""Bandwidths"": [ 20000000.0, 100000000.0 ], ""Default Bandwidth"": 100000000.0, ""Full Bandwidth"": 100000000.0,
        ""Vertical Ranges"": [ 0.2, 1.0, 2.0, 10.0 ], ""Vertical Offsets"": [ 0.1, 0.5, 1.0, 5.0 ], ""Couplings"": [ ""AC"", ""DC"" ] }
      " + OneMegohmInput + @"
    ],
    ""Min Timebase Divisor"": 1,
    ""Max Timebase Divisor"": 100000,
    ""Max Real-Time Sample Rate"": 250000000,
    ""Max RIS Sample Rate"": 5000000000,
    ""Single Channel TIS Sample Rate"": 2000000000,
    ""Multi Channel TIS Sample Rates"": [ { ""Channels Enabled"": [ 0, 1 ], ""Sample Rate"": 1000000000 } ],
    ""Reference Clock Input Sources"": [ ""None"", ""CLK IN"", ""PXI CLK"" ],
    ""Triggers"": [
      { ""Trigger Type"": ""Analog Edge"", ""Trigger Sources"": [ ""ch 0"", ""ch 1"", ""TRIG"" ] },
      { ""Trigger Type"": ""Analog Window"", ""Trigger Sources"": [ ""ch 0"", ""ch 1"" ] },
      { ""Trigger Type"": ""Hysteresis"", ""Trigger Sources"": [ ""ch 0"" ] },
      { ""Trigger Type"": ""Digital Edge"", ""Trigger Sources"": [ ""PXI_Trig 0"", ""PFI 0"" ] },
      { ""Trigger Type"": ""Immediate"" },
      { ""Trigger Type"": ""Software"", ""Trigger Sources"": [ ] }
    ],
    ""Trigger Couplings"": [ ""AC"", ""DC"", ""GND"", ""HFReject"", ""LFReject"", ""ACPlusHFReject"", ""Unknown"" ],
    ""Trigger Delay Adds Post Trigger Samples"": true,
    ""Digital Trigger Sources Supporting RIS"": [ ""PFI 0"" ],
    ""External Trigger Channel Capabilities"": {
      ""Trigger Couplings"": [ ""AC"", ""DC"" ],
      ""Input Capabilities"": [ { ""Input Impedance"": 1000000, ""Vertical Ranges"": 10.0 }, { ""Input Impedance"": 50, ""Vertical Ranges"": 5.0 } ]
    },
    ""Resolution"": 14,
    ""Onboard Memory"": 268435456
  }
}";

        /// <summary>
        /// Replacements come in pairs, old text then new text. For example, Parse("\"Resolution\":
        /// 14", "\"Resolution\": 12") converts the same device with only that value changed.
        /// </summary>
        public static StaticCapabilities Parse(params string[] replacements)
        {
            string json = TwoChannelScope;
            for (int i = 0; i < replacements.Length; i += 2)
            {
                // The test fails when the text to replace is absent, so a stale replacement cannot
                // pass by leaving the JSON unchanged.
                Assert.Contains(replacements[i], json);
                // string.Replace changes every occurrence, and each pair works on the output of
                // the pairs before it.
                json = json.Replace(replacements[i], replacements[i + 1]);
            }
            return JsonToStaticCapabilities.ConvertJsonToCapabilities(json);
        }

        /// <summary>
        /// The capabilities provider is a native library that is not installed here: its answer for a product is put in
        /// the factory's per-product cache, where the provider's answer is kept.
        /// </summary>
        public static void Provide(ulong productId, StaticCapabilities capabilities)
        {
            // This reads the private static field named cache by reflection. If no such field
            // exists, GetField returns null and the GetValue call throws.
            var cache = (IDictionary<ulong, StaticCapabilities>)typeof(StaticCapabilitiesFactory)
                .GetField("cache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The indexer overwrites any earlier entry for the product. The cache is static, so
            // the entry stays for later tests in the same run.
            cache[productId] = capabilities;
        }

        /// <summary>
        /// The capabilities are cached first, and then the product id is set so the factory's
        /// lookup finds that entry. A caller's information object is changed in place.
        /// </summary>
        public static DeviceCapabilities Device(ulong productId, FakeCreationInformation information = null, StaticCapabilities capabilities = null)
        {
            Provide(productId, capabilities ?? Parse());
            information = information ?? new FakeCreationInformation();
            information.ProductIdentifier = productId;
            // The FakeDeviceManager passed here is new and has no capabilities set.
            return (DeviceCapabilities)new DriverFactory().GetDeviceCapabilities(new FakeDeviceManager(), information);
        }
    }

    /// <summary>The host's device list, handed to the plug-in: one PXI device and the capabilities it was given.</summary>
    internal sealed class FakeDeviceManager : IDeviceManager
    {
        /// <summary>
        /// Queries are logged in call order as "information &lt;name&gt; &lt;id&gt;", "information
        /// &lt;name&gt;", "first &lt;type&gt;" or "capabilities &lt;name&gt; &lt;id&gt;". The
        /// source-based methods are not logged.
        /// </summary>
        public readonly List<string> Asked = new List<string>();

        public string DeviceName { get; set; } = "Dev1";

        public ulong ProductIdentifier { get; set; }

        public string ProductName { get; set; } = "PXIe-5122";

        public IDeviceCapabilities Capabilities { get; set; }

        public IDeviceInformation GetDeviceInformation(DeviceIdentificationInformation deviceIdentificationInformation)
        {
            Asked.Add("information " + deviceIdentificationInformation.DeviceName + " " + deviceIdentificationInformation.ProductIdentifier);
            return Info();
        }

        public IDeviceInformation GetDeviceInformation(string deviceName)
        {
            Asked.Add("information " + deviceName);
            // Only the configured DeviceName matches. Any other name gives null.
            return deviceName == DeviceName ? Info() : null;
        }

        public IDeviceInformation GetDeviceInformation(Func<IDeviceInformation, bool> predicate, DeviceType deviceType)
        {
            Asked.Add("first " + deviceType);
            // The list holds one device, and First throws if the predicate rejects it.
            return new[] { Info() }.First(predicate);
        }

        public IDeviceCapabilities GetDeviceCapabilities(DeviceIdentificationInformation deviceIdentificationInformation)
        {
            Asked.Add("capabilities " + deviceIdentificationInformation.DeviceName + " " + deviceIdentificationInformation.ProductIdentifier);
            return Capabilities;
        }

        public IDeviceCapabilities GetDeviceCapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return Capabilities;
        }

        public void GetModelNamesForSource(SourceIdentificationInformation sourceIdentificationInformation, out string deviceModelName, out string accessoryModelName)
        {
            deviceModelName = ProductName;
            accessoryModelName = string.Empty;
        }

        private IDeviceInformation Info()
        {
            // A new object is built on each call from the current property values, so later
            // property changes show up in later answers.
            return new Information { Name = DeviceName, ProductName = ProductName, ProductIdentifier = ProductIdentifier };
        }

        private sealed class Information : IDeviceInformation
        {
            public string Name { get; set; }

            public string ProductName { get; set; }

            public ulong ProductIdentifier { get; set; }
        }
    }

    /// <summary>
    /// The defaults describe a present device named Dev1. CapabilitiesJson.Device sets
    /// ProductIdentifier before the object is used.
    /// </summary>
    internal sealed class FakeCreationInformation : IDeviceCreationInformation
    {
        public string DeviceName { get; set; } = "Dev1";

        public ulong ProductIdentifier { get; set; }

        public string ProductName { get; set; } = "NI PXIe-5122";

        public DevicePresence DevicePresence { get; set; } = DevicePresence.Present;

        public string SerialNumber { get; set; }

        public IHelpSource HelpSource { get; set; }

        public string ChassisOrParentName { get; set; }

        public ulong ChassisNumber { get; set; }

        public ulong ChassisOrParentSlot { get; set; }
    }

    internal sealed class FakeNotifications : IInstrumentNotificationCollection
    {
        /// <summary>
        /// Notifications are kept in the order they were added, for tests to inspect.
        /// </summary>
        public readonly List<InstrumentNotification> Items = new List<InstrumentNotification>();

        public void Add(InstrumentNotification notification)
        {
            Items.Add(notification);
        }
    }

    /// <summary>Plays the driver's open-session function: a size query (zero buffer), then the fetch.</summary>
    internal sealed class FakeSessionInformationFunction
    {
        /// <summary>
        /// Empty by default, so a size query reports zero.
        /// </summary>
        public string Json { get; set; } = string.Empty;

        public int GetOpenSessionsInformation(string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded)
        {
            // This reports the character count. With Json set to "abc", a zero-size call gets 3
            // and appends nothing, and a later call with a nonzero size appends "abc". The method
            // returns 0 in every case.
            bufferSizeNeeded = (uint)Json.Length;
            if (bufferSize != 0)
            {
                json.Append(Json);
            }
            return 0;
        }
    }
}
