namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    /// <summary>
    /// Helper class that provides couald-be Tcl server result.
    /// This allows to cache the result.
    /// </summary>
    public abstract class TclTaskHelper<TResult> : ITclTaskHelper<TResult>
    {
        private readonly string _deviceFamily;
        private readonly string _logContextInfo;

        /// <summary>
        /// Creates an instance of <see cref="TclTaskHelper{TResult}"/>
        /// </summary>
        /// <param name="deviceFamily">The device family. (e.g. virtex6)</param>
        /// <param name="logContextInfo">Contextual information string for log messages.</param>
        protected TclTaskHelper(string deviceFamily, string logContextInfo)
        {
            _deviceFamily = deviceFamily;
            _logContextInfo = logContextInfo;
        }

        public string DeviceFamily
        {
            get { return _deviceFamily; }
        }

        public string LogContextInfo
        {
            get { return _logContextInfo; }
        }

        /// <summary>
        /// The CoreType, i.e. multadd_11_0.
        /// </summary>
        public abstract string CoreTypeId { get; }

        /// <summary>
        /// The key used to cache the result. Must be unique!
        /// </summary>
        public abstract string CacheKey { get; }

        /// <summary>
        /// TclResultCache calls this with a session already reset and shuts it down afterwards.
        /// Every request with the same CacheKey shares the result, so the key must cover every
        /// input that changes it. A null return is not kept, so the calls run again on the next
        /// request.
        /// </summary>
        public abstract TResult DoTclCalls(ITclSession session);
    }
}
