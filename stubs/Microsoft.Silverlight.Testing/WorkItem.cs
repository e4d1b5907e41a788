// Stand-in for the Silverlight Unit Test Framework's work item (see Microsoft.Silverlight.Testing.csproj).
namespace Microsoft.Silverlight.Testing
{
    /// <summary>
    /// A step of an asynchronous test. The harness invokes it on each tick until it reports that it is complete.
    /// </summary>
    public abstract class WorkItem
    {
        /// <summary>
        /// Gets whether the work item has finished.
        /// </summary>
        public bool IsComplete { get; private set; }

        /// <summary>
        /// Runs the work item once.
        /// </summary>
        /// <returns>True while the work item is not complete and must be invoked again.</returns>
        public virtual bool Invoke()
        {
            return !IsComplete;
        }

        /// <summary>
        /// Marks the work item as finished.
        /// </summary>
        protected virtual void WorkItemComplete()
        {
            IsComplete = true;
        }
    }
}
