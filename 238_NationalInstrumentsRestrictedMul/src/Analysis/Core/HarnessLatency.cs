/*
 * Supplies one fixed harness latency for every vertex except zero-delay ones, fixed once at
 * construction from the harness optimization level. Get returns the zero-for-every-vertex provider
 * instead when harness latency is not considered, so callers can index either object without
 * checking the option themselves.
 */
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Computes the latency of the harness for PCSDF vertices (DSP Diagram)
    /// </summary>
    internal class HarnessLatency : IHarnessLatency
    {
        public static IHarnessLatency Get(ImplementationOptions implementationOptions)
        {
            if (implementationOptions.ConsiderHarnessLatency) return new HarnessLatency(implementationOptions);
            return new ZeroForEveryVertex();
        }

        private HarnessLatency(ImplementationOptions implementationOptions)
        {
            var optimizationLevel = implementationOptions.OptimizationLevel;
            _latency = HarnessLatencyValue(optimizationLevel);
        }

        /// <summary>
        /// One pipeline stage and no pipeline stages both cost 1 cycle, while a level not listed
        /// here falls through to 0, the same value as ignoring harness latency altogether.
        /// </summary>
        public static int HarnessLatencyValue(HarnessOptimizationLevel level)
        {
            switch (level)
            {
                case HarnessOptimizationLevel.ThreePipelineStages:
                    return 3;
                case HarnessOptimizationLevel.TwoPipelineStages:
                    return 2;
                case HarnessOptimizationLevel.OnePipelineStage:
                case HarnessOptimizationLevel.NoPipelineStages:
                    return 1;
                default:
                    return 0;
            }
        }
        #region IProperty<IAnalysisVertex, int> Members

        public int this[IAnalysisVertex v]
        {
            // Zero-delay vertices get 0 whatever the level, so their outputs are not pushed later
            // in the schedule.
            get { return v.IsZeroDelay() ? 0 : _latency; }
            set { throw new System.InvalidOperationException("Harness latency property is read-only."); }
        }

        #endregion

        private int _latency;
    }
}
