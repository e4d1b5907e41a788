using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Simple interface that allows a static interface method to work on all nodes that
    /// represent IncludeHighLimit.
    /// </summary>
    public interface IIncludeHighLimitProperty
    {
        /// <summary>
        /// Gets or sets whether or not the High Limit node's source is inclusive,
        /// or whether it treats the high limit as exclusive (the output values are  limit/(1+eps).
        /// (eps is an implementation-dependent small number, used to reduce
        /// the output values to just beyond the limit points, as needed by the hardware).
        /// </summary>
        bool IncludeHighLimit { get; set; }
    }
}
