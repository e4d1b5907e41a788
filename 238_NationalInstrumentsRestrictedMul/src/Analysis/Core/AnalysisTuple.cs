/*
 * Bundles what one analysis run needs for a model: the mutable analysis graph, the actor and
 * channel maps, parameter configurations, the clock frequency and implementation options. All of
 * these are fixed at construction. Only the validity result can change later, through
 * UpdateValidityResult, and it starts as a fresh, empty ModelValidityResult.
 */
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public class AnalysisTuple<TActor, TChannel> : IAnalysisTupleMutable<TActor, TChannel>
    {
        public AnalysisTuple(
            string modelName,
            IAnalysisGraphMutable analysisGraph,
            IActorMap<TActor> actorMap,
            IChannelMap<TChannel> channelMap,
            IParameterConfigurations parameterConfigurations,
            double clockFrequencyMHz,
            ImplementationOptions implementationOptions)
        {
            AnalysisGraph = analysisGraph;
            ActorMap = actorMap;
            ChannelMap = channelMap;
            // Each tuple gets its own empty result, so ValidityResult is non-null until a caller
            // passes null to UpdateValidityResult.
            ValidityResult = new ModelValidityResult<IAnalysisVertex, IAnalysisEdge>();
            ClockFrequencyMHz = clockFrequencyMHz;
            ImplementationOptions = implementationOptions;

            ParameterConfigurations = parameterConfigurations;
        }

        /// <summary>
        /// Convenience form that fills in defaults: no parameter configurations (null), a 40 MHz
        /// clock, and self-timed, unpipelined execution without latencies.
        /// </summary>
        public AnalysisTuple(
            IAnalysisGraphMutable analysisGraph,
            IActorMap<TActor> actorMap,
            IChannelMap<TChannel> channelMap)
            : this(
                "model",
                analysisGraph,
                actorMap,
                channelMap,
                null,
                40.0,
                ImplementationOptions.SelfTimedUnpipelinedNoLatencies)
        {
        }

        #region Properties

        public IAnalysisGraphMutable AnalysisGraph { get; private set; }

        public IActorMap<TActor> ActorMap { get; private set; }

        public IChannelMap<TChannel> ChannelMap { get; private set; }

        public IParameterConfigurations ParameterConfigurations { get; private set; }

        public IModelValidityResult<IAnalysisVertex, IAnalysisEdge> ValidityResult { get; private set; }

        public double ClockFrequencyMHz { get; private set;  }

        public ImplementationOptions ImplementationOptions { get; private set; }

        /// <summary>
        /// Converts megahertz to hertz and truncates toward zero, so the default 40.0 MHz gives
        /// 40000000.
        /// </summary>
        public int DesignClockFrequencyHertz
        {
            get { return (int) (ClockFrequencyMHz*1e6); }
        }
        #endregion
    
        #region IAnalysisTuple Members

        /// <summary>
        /// This explicit implementation hands out the same graph object through the read-only
        /// interface, so callers holding IAnalysisTuple see later changes made through
        /// AnalysisGraph.
        /// </summary>
        IAnalysisGraph IAnalysisTuple<TActor, TChannel>.AnalysisGraph
        {
            get { return AnalysisGraph; }
        }

        #endregion

        #region IAnalysisTupleMutable Members

        public void UpdateValidityResult(IModelValidityResult<IAnalysisVertex, IAnalysisEdge> validityResult)
        {
            ValidityResult = validityResult;
        }

        #endregion
    }
}
