namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// Defines which style of implementation we are going to use for the MDSDF diagram.
    /// </summary>
    /// <remarks>Self-timed implementation, aka dynamic, executes actors asynchronously, only when required.  Fixed-credit
    /// is the main AP that we are trying to target. It represents a totally deterministic implementation, data-rates
    /// are fixed and static. Initiation Interval is explicit. Implementation allows for Data-Rate decimation and simple
    /// Data-Rate interpolation where the token rate change between any two actors scales perfectly with the upsample and downsample
    /// actors.</remarks>
    public enum ImplementationStyle
    {
        /// <summary>
        /// Self-timed execution, undetermined initiation interval
        /// </summary>
        /// <remarks>
        /// This style allows for complete data-driven, asynchronous execution.  It should provide no throughput
        /// or benchmarks in the static scheduler timeline.
        /// </remarks>
        SelfTimed,

        /// <summary>
        /// Totally deterministic implementation, data-rates are static. Initiation Interval is explicit.
        /// </summary>
        /// <remarks>
        /// For this implementation style up sample and down sample actors must be included in the data path, as data-rate
        /// changes cannot occur at the IO of an algorithm. Data-Rate decimation and simple Data-Rate interpolation is allowed, where the token rate change
        /// between any two actors scales perfectly with the upsample and downsample actors.
        /// </remarks>
        FixedCredit
    }
}
