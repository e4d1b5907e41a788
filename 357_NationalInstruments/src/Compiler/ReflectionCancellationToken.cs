using System.Threading;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// CancellationToken class for usage by reflection based analyzers.
    /// </summary>
    public sealed class ReflectionCancellationToken : CancellationTokenBase
    {
        /// <summary>
        /// Constructor for ReflectionCancellationToken
        /// </summary>
        public ReflectionCancellationToken()
        {
        }
    }
}
