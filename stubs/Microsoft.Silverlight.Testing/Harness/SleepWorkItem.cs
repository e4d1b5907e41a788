// Stand-in for the Silverlight Unit Test Framework's sleep work item (see Microsoft.Silverlight.Testing.csproj).
using System;

namespace Microsoft.Silverlight.Testing.Harness
{
    /// <summary>
    /// A work item that is complete once the given time has passed since it was first invoked.
    /// </summary>
    public class SleepWorkItem : WorkItem
    {
        private readonly TimeSpan _duration;
        private DateTime? _start;

        public SleepWorkItem(TimeSpan duration)
        {
            _duration = duration;
        }

        public override bool Invoke()
        {
            var now = DateTime.UtcNow;
            if (_start == null)
            {
                _start = now;
            }
            if (now - _start.Value >= _duration)
            {
                WorkItemComplete();
            }
            return base.Invoke();
        }
    }
}
