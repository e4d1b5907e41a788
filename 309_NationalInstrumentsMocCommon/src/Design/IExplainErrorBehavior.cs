using NationalInstruments.DataValues;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides a way to explain the error held in an error cluster.
    /// </summary>
    public interface IExplainErrorBehavior
    {
        /// <summary>
        /// Explains the given error.
        /// </summary>
        /// <param name="errorCluster">The error cluster to explain.</param>
        void ExplainError(ICluster errorCluster);
    }
}
