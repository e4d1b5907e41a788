namespace NationalInstruments.TextCode.Compiler
{
    /// <summary>
    /// Defines how a task should be scheduled
    /// </summary>
    public enum ThreadAffinity
    {
        /// <summary>
        /// Scheduled to be executed in the idle handler, which is executed in the UI Thread blow default priority
        /// </summary>        
        Any,      
        
        /// <summary>
        /// Scheduled to run in the UI thread
        /// </summary>
        UIThread,     
    }
}
