using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Simple interface that allows a static interface method to work on all nodes that
    /// represent IncludeLowLimit.
    /// </summary>
    public interface IIncludeLowLimitProperty
    {
        /// <summary>
        /// Gets or sets whether or not the Low Limit node's source is inclusive,
        /// or whether it treats the low limit as exclusive (the output values are  limit*(1+eps).
        /// (eps is an implementation-dependent small number, used to reduce
        /// the output values to just beyond the limit points, as needed by the hardware).
        /// </summary>
        bool IncludeLowLimit { get; set; }
    }
}
