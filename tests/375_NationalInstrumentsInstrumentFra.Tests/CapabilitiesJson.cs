/*
 * Holds one capabilities document as a verbatim string for the capability and factory tests to
 * parse. Each doubled quote in it is one quote in the JSON.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Tests
{
    /// <summary>A two-channel SMU's capabilities in the capabilities provider's JSON form.</summary>
    internal static class CapabilitiesJson
    {
        /// <summary>
        /// Channel 0 carries the lists the tests read. Its sense list has a lowercase duplicate.
        /// Among its voltage ranges, only 600 mV has an overranging-enabled pair. Its current
        /// ranges are marked pulsing only true, false or not at all. Channel 1 has only default
        /// range labels. The output functions include Arbitrary, and no voltage limit range list is
        /// given. Changing a label, range type or flag here changes what the tests expect.
        /// </summary>
        public const string TwoChannelSmu = @"{
  ""Driver Type"": ""NI-DCPower"",
  ""Product Name"": ""NI PXIe-4139"",
  ""Driver Version"": ""18.1"",
  ""Format Version"": 1.0,
  ""DCPower Device Capabilities"": {
    ""Output Functions"": [ ""DC Voltage"", ""Pulse Current"", ""Arbitrary"" ],
    ""Supports Sequence Mode"": true,
    ""Supports Self-Calibration"": true,
    ""Aperture Time Range"": [ 0.000016, 1.0 ],
    ""Supports Fetch"": true,
    ""Channels"": [
      {
        ""Channel Number"": ""0"",
        ""Remote Sense"": [ ""Local"", ""Remote"", ""remote"" ],
        ""Default Voltage Level Range"": ""600 mV"",
        ""Default Voltage Limit Range"": ""6 V"",
        ""Default Current Level Range"": ""10 mA"",
        ""Default Current Limit Range"": ""1 uA"",
        ""Default Voltage Level"": 0.5,
        ""Default Current Limit"": 0.01,
        ""Transient Response"": { ""Transient Response Modes"": [ { ""Mode"": ""Normal"" }, { ""Mode"": ""Fast"" } ] },
        ""Voltage Level Ranges"": [
          { ""Label"": ""600 mV"", ""Range Type"": ""Bipolar Symmetric"", ""Overranging Disabled Range"": [ -0.6, 0.6 ], ""Overranging Enabled Range"": [ -0.66, 0.66 ] },
          { ""Label"": ""6 V"", ""Range Type"": ""Unipolar Positive"", ""Overranging Disabled Range"": [ 0, 6 ] }
        ],
        ""Current Level Ranges"": [
          { ""Label"": ""10 uA"", ""Range Type"": ""Bipolar Symmetric"", ""Overranging Disabled Range"": [ -0.00001, 0.00001 ] },
          { ""Label"": ""10 A"", ""Range Type"": ""Bipolar Symmetric"", ""Overranging Disabled Range"": [ -10, 10 ], ""Pulsing Only"": true },
          { ""Label"": ""1 A"", ""Range Type"": ""Bipolar Symmetric"", ""Overranging Disabled Range"": [ -1, 1 ], ""Pulsing Only"": false }
        ]
      },
      {
        ""Channel Number"": ""1"",
        ""Default Voltage Level Range"": ""6 V"",
        ""Default Voltage Limit Range"": ""6 V"",
        ""Default Current Level Range"": ""1 A"",
        ""Default Current Limit Range"": ""1 A""
      }
    ]
  }
}";
    }
}
