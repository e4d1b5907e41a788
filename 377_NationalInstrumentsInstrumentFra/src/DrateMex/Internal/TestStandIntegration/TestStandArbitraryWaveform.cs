/*
 * Holds one arbitrary waveform as used on the TestStand side and turns it into a configuration
 * container of four named single-value elements: Handle, FileName, ByteOrder and FileType. Unlike
 * the JSON-side ArbitraryWaveform record, it carries no channel.
 */
using NationalInstruments.InstrumentFramework.TestStandIntegration;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal.TestStandIntegration;

internal record TestStandArbitraryWaveform(int Handle,
                                           string FileName,
                                           int ByteOrder,
                                           int FileType)
{
    /// <summary>
    /// Builds a new container on each call, listing the elements in a fixed order.
    /// </summary>
    public IConfigurationContainerValue ToConfiguration() =>
        new ConfigurationContainerValue(new IConfigurationElement[]
        {
            new ConfigurationElement("Handle", new ConfigurationSingleValue(Handle)),
            new ConfigurationElement("FileName", new ConfigurationSingleValue(FileName)),
            new ConfigurationElement("ByteOrder", new ConfigurationSingleValue(ByteOrder)),
            new ConfigurationElement("FileType", new ConfigurationSingleValue(FileType))
        });
}
