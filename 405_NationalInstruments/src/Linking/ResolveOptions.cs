using NationalInstruments.Core;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// Options of resolving dependencies: how far the resolve may go and the priority of the work it starts.
    /// </summary>
    public class ResolveOptions
    {
        /// <summary>
        /// Initializes new options at the normal worker priority.
        /// </summary>
        /// <param name="autoResolveModes">How far the resolve may go.</param>
        public ResolveOptions(AutoResolveModes autoResolveModes)
            : this(autoResolveModes, AsyncTaskPriorityToken.WorkerNormal)
        {
        }

        /// <summary>
        /// Initializes new options.
        /// </summary>
        /// <param name="autoResolveModes">How far the resolve may go.</param>
        /// <param name="priority">The priority of the work the resolve starts.</param>
        public ResolveOptions(AutoResolveModes autoResolveModes, AsyncTaskPriorityToken priority)
        {
            AutoResolveModes = autoResolveModes;
            Priority = priority;
        }

        /// <summary>Gets how far the resolve may go.</summary>
        public AutoResolveModes AutoResolveModes { get; }

        /// <summary>Gets the priority of the work the resolve starts.</summary>
        public AsyncTaskPriorityToken Priority { get; }
    }
}
