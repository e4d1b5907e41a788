/*
 * Holds the three values that the FFT Tcl calls produce: block RAM stages, implementation and
 * transform latency. FFTTclTaskHelper.DoTclCalls creates one instance, and each parser sets its
 * property only when the Tcl reply parses, so a value that never parsed keeps its default of 0.
 * FFTNode.CalculateActorMOC then reads the cached instance. Each field has its own lock, so a
 * single read or write is guarded, but reading all three is not one atomic step.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    /// <summary>
    /// Results obtained from various Tcl calls.
    /// </summary>
    public class FFTUpdateTaskResults
    {
        /// <summary>
        /// Each field has a separate lock object, so setting one value never waits on another.
        /// </summary>
        private readonly object _blockRamStagesLock = new object();

        private int _blockRamStages;
        private Implementation _implementation;
        private readonly object _implementationLock = new object();

        private readonly object _transformLatencyLock = new object();
        private int _transformLatency;

        /// <summary>
        /// Gets the block RAM stages.
        /// </summary>
        /// <value>The block RAM stages.</value>
        public int BlockRamStages
        {
            get
            {
                lock (_blockRamStagesLock)
                {
                    return _blockRamStages;
                }
            }

            set
            {
                lock (_blockRamStagesLock)
                {
                    _blockRamStages = value;
                }
            }
        }

        /// <summary>
        /// Gets the implementation.
        /// </summary>
        /// <value>The implementation.</value>
        public Implementation Implementation
        {
            get
            {
                lock (_implementationLock)
                {
                    return _implementation;
                }
            }

            set
            {
                lock (_implementationLock)
                {
                    _implementation = value;
                }
            }
        }

        /// <summary>
        /// Gets the transform latency.
        /// </summary>
        /// <value>The transform latency.</value>
        public int TransformLatency
        {
            get
            {
                // CalculateActorMOC adds 4 to this value, so a latency of 100 gives a MOC latency
                // of 104.
                lock (_transformLatencyLock)
                {
                    return _transformLatency;
                }
            }

            set
            {
                lock (_transformLatencyLock)
                {
                    _transformLatency = value;
                }
            }
        }
    }
}
