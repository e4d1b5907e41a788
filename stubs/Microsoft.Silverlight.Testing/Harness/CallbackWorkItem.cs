// Stand-in for the Silverlight Unit Test Framework's callback work item (see Microsoft.Silverlight.Testing.csproj).
using System;

namespace Microsoft.Silverlight.Testing.Harness
{
    /// <summary>
    /// A work item that runs an action once and is then complete.
    /// </summary>
    public class CallbackWorkItem : WorkItem
    {
        private readonly Action _callback;

        public CallbackWorkItem(Action callback)
        {
            _callback = callback;
        }

        public override bool Invoke()
        {
            _callback();
            WorkItemComplete();
            return base.Invoke();
        }
    }
}
