/*
 * Adds the resistance configuration and its supported choices to range configuration; the RTD
 * mediator builds on it.
 */
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IResistanceConfigurationMediator : IRangeConfigurationMediator
    {
        ResistanceConfiguration ResistanceConfiguration { get; }
        IEnumerable<ResistanceConfiguration> SupportedResistanceConfigurations { get; }
    }
}
