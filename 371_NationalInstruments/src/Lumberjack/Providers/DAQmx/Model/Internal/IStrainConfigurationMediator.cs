/*
 * Strain settings on top of bridge configuration: bridge type, gage factor, Poisson ratio, and the
 * grouped parameters used by the strain scale.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IStrainConfigurationMediator : IBridgeConfigurationMediator
    {
        StrainGageBridgeType StrainGageBridgeType { get; }
        double GageFactor { get; }
        double PoissonRatio { get; }
        IStrainScaleParameters StrainScaleParameters { get; }
    }
}
