/*
 * Picks the sample-rate strategy for a channel by testing an ordered list of predicate and
 * constructor pairs and building the first strategy whose IsSupported predicate accepts the
 * service. The list is built once and shared by all calls, and each call makes a new strategy
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    internal static class MaximumSampleRateStrategyFactory
    {
        /// <summary>
        /// Order matters because the first match wins: the three device-specific entries come
        /// before the general ones, so those modules never reach the simultaneous or multiplexed
        /// strategies even though the 4353 and 4357 strategies fall back to the simultaneous
        /// calculation themselves. Any new entry must be placed ahead of every broader predicate
        /// that would also accept its devices.
        /// </summary>
        private static readonly IEnumerable<StrategyFactory> _strategyFactories = new List<StrategyFactory>
                                                                                  {
                                                                                      new StrategyFactory(PXIe4309MaximumSampleRateStrategy.IsSupported,
                                                                                                          service => new PXIe4309MaximumSampleRateStrategy(service)),
                                                                                      new StrategyFactory(PXIe4353MaximumSampleRateStrategy.IsSupported,
                                                                                                          service => new PXIe4353MaximumSampleRateStrategy(service)),
                                                                                      new StrategyFactory(PXIe4357MaximumSampleRateStrategy.IsSupported,
                                                                                                          service => new PXIe4357MaximumSampleRateStrategy(service)),
                                                                                      new StrategyFactory(SlowBackgroundConvertMaximumSampleRateStrategy.IsSupported,
                                                                                                          service => new SlowBackgroundConvertMaximumSampleRateStrategy(service)),
                                                                                      new StrategyFactory(ShareableTimebaseSampleRateStrategy.IsSupported,
                                                                                                          service => new ShareableTimebaseSampleRateStrategy(service)),
                                                                                      new StrategyFactory(SimultaneousDeviceMaximumSampleRateStrategy.IsSupported,
                                                                                                          service => new SimultaneousDeviceMaximumSampleRateStrategy(service)),
                                                                                      new StrategyFactory(MultiplexedDeviceMaximumSampleRateStrategy.IsSupported,
                                                                                                          service => new MultiplexedDeviceMaximumSampleRateStrategy(service))
                                                                                  };

        public static MaximumSampleRateStrategy CreateSampleRateStrategy(AnalogInputChannelService service)
        {
            // First throws InvalidOperationException when no predicate accepts the service, so
            // callers get a strategy or an exception and never null.
            return _strategyFactories.First(factory => factory.IsSupported(service)).Create(service);
        }

        /// <summary>
        /// Pairs a strategy's static IsSupported check with a lambda that builds that strategy, so
        /// the selection can be tested without building anything.
        /// </summary>
        private struct StrategyFactory
        {
            public readonly StrategyIsSupported IsSupported;

            public readonly Func<AnalogInputChannelService, MaximumSampleRateStrategy> Create;

            public StrategyFactory(StrategyIsSupported isSupported, Func<AnalogInputChannelService, MaximumSampleRateStrategy> create)
            {
                IsSupported = isSupported;
                Create = create;
            }
        }
        
        /// <summary>
        /// Each strategy's static IsSupported method converts to this delegate by method group when
        /// the list is built.
        /// </summary>
        private delegate bool StrategyIsSupported(AnalogInputChannelService service);
    }
}
