using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// What the analysis works on (AnalysisTuple): the graph, the maps from the model's actors and channels to its
    /// vertices and edges, the parameter configurations and the implementation's clock and options.
    /// </summary>
    public interface IAnalysisTuple<TActor, TChannel>
    {
        IAnalysisGraph AnalysisGraph { get; }

        IActorMap<TActor> ActorMap { get; }

        IChannelMap<TChannel> ChannelMap { get; }

        IParameterConfigurations ParameterConfigurations { get; }

        IModelValidityResult<IAnalysisVertex, IAnalysisEdge> ValidityResult { get; }

        double ClockFrequencyMHz { get; }

        ImplementationOptions ImplementationOptions { get; }

        int DesignClockFrequencyHertz { get; }
    }
}
