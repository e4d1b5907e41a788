using NationalInstruments.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Public interface for cluster behavior
    /// </summary>
    public interface IClusterBehavior : ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// Autoarrange
        /// </summary>
        ClusterAutoArrange AutoArrange { get; set; }
    }
}
