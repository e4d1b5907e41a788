using System;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Enum declaring the various ways of calling an open VI refnum
    /// </summary>
    public enum OpenVIReferenceCallOption
    {
        /// <summary>
        /// Synchronous call, waits for callee to finish, ie: wait for completion
        /// </summary>
        SynchronousCall,
        
        /// <summary>
        /// Asynchronous call, call returns when callee is started, wait for start
        /// </summary>
        AsynchronousCallWithoutWait,

        /// <summary>
        /// Asynchronous call, call returns when callee is finished, wait for completion
        /// </summary>
        AsynchronousCallWithWait
    }
}
