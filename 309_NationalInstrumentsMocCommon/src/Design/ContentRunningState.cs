namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the running states for a document editor pane content. This expands on the document details to provide
    /// a context for Reference Counting designations.
    /// </summary>
    public enum ContentRunningState
    {
        /// <summary>
        /// The content was signaled to start running, so change in states should have a reference to the document
        /// </summary>
        StartedRunning,

        /// <summary>
        /// The content was signaled to stop running, this usually can occur regardless of some documents sending
        /// running state properly. 
        /// </summary>
        StoppedRunning
    }
}
