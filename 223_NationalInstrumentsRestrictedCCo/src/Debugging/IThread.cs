namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Interface to a thread entry reported by the native debugger.
    /// </summary>
    public interface IThread
    {
        /// <summary>
        /// Gets or sets whether this is the current thread.
        /// </summary>
        bool IsCurrent { get; set; }

        /// <summary>
        /// Gets or sets the thread id.
        /// </summary>
        ulong ThreadId { get; set; }

        /// <summary>
        /// Gets or sets the name of the function the thread is in.
        /// </summary>
        string FunctionName { get; set; }
    }
}
