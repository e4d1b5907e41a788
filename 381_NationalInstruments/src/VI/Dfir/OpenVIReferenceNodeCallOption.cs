using NationalInstruments.VI.Restricted;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Evaluations that occurs when a Open VI Reference function is caled.
    /// </summary>
    public enum OpenVIReferenceNodeCallOption
    {
        /// <summary>
        /// Calls the VI Synchronously.
        /// </summary>
        SynchronousCall,

        /// <summary>
        /// Calls the VI asynchronously without wait.
        /// </summary>
        AsynchronousCallWithoutWait,

        /// <summary>
        /// Calls the VI asynchronously with wait.
        /// </summary>
        AsynchronousCallWithWait,
    }

}
