using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    /// <summary>
    /// Tcl Task Helper - a convenience class for making calls to the CoreGen Tcl Session.
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    public interface ITclTaskHelper<out TResult>
    {
        /// <summary>
        /// the Device Family
        /// </summary>
        string DeviceFamily { get; }


        /// <summary>
        /// The cache key
        /// </summary>
        string CacheKey { get; }

        /// <summary>
        /// Logging context
        /// </summary>
        string LogContextInfo { get; }

        /// <summary>
        /// the core type ID
        /// </summary>
        string CoreTypeId { get; }

        /// <summary>
        /// do tcl calls
        /// </summary>
        /// <param name="session">the tcl session</param>
        /// <returns></returns>
        TResult DoTclCalls(ITclSession session);
    }
}
