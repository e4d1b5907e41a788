/*
 * Extends the shared TestStand session configuration with a list of arbitrary waveforms. It
 * appends that list to the base configuration as one ArbitraryWaveforms collection element, with
 * each waveform converted to its own container.
 */
using NationalInstruments.InstrumentFramework.TestStandIntegration;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal.TestStandIntegration;

internal record TestStandSessionConfiguration :
    NationalInstruments.InstrumentFramework.TestStandIntegration.TestStandSessionConfiguration
{
    public IReadOnlyList<TestStandArbitraryWaveform> ArbitraryWaveforms { get; init; }

    public TestStandSessionConfiguration(int sessionIdentifier,
                                         IReadOnlyList<NationalInstruments.InstrumentFramework.TestStandIntegration.TestStandAttribute> attributes,
                                         IReadOnlyList<TestStandArbitraryWaveform> arbitraryWaveforms) : base(sessionIdentifier, attributes)
    {
        ArbitraryWaveforms = arbitraryWaveforms;
    }

    public override IConfigurationContainerValue ToConfiguration()
    {
        // The base result is built first and then extended in place, so the waveform element is
        // added to the base's container rather than to a new one.
        IConfigurationContainerValue configuration = base.ToConfiguration();
        configuration.AddConfigurationElement(new ConfigurationElement(
            "ArbitraryWaveforms",
            new ConfigurationCollectionValue(
                (from arbitraryWaveform in ArbitraryWaveforms select arbitraryWaveform.ToConfiguration()).ToArray())));
        return configuration;
    }
}
