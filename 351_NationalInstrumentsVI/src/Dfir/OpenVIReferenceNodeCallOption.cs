namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// An enumeration corresponding to different options in the OpenVIReferenceOptions
    /// enumeration
    /// </summary>
    public enum OpenVIReferenceNodeCallOption
    {
        /// <summary>
        /// SynchronousCall
        /// </summary>
        SynchronousCall,

        /// <summary>
        /// AsynchronousCallWithoutWait
        /// </summary>
        AsynchronousCallWithoutWait,

        /// <summary>
        /// AsynchronousCallWithWait
        /// </summary>
        AsynchronousCallWithWait
    }
}
