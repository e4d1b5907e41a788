using NationalInstruments.Annotations;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for name control target service
    /// </summary>
    public interface INameControlTargetService
    {
        /// <summary>
        /// Gets the name control target.
        /// </summary>
        /// <param name="targetEnvoy">The target envoy.</param>
        [CanBeNull]
        INameControlTarget GetNameControlTarget([ItemNotNull] Envoy targetEnvoy);
    }
}
