/*
 * Sends screen capture tasks to sub-executors and finishes when all of their batches have
 * finished. Each task goes to the sub-executor whose RootElement is the owner of the task's first
 * wrapped element, or failing that the task's own root element. Tasks that match no sub-executor
 * are grouped under this instance and dropped, because the composite captures nothing itself.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Shell
{
    public sealed class CompositeScreenCaptureExecutor : ScreenCaptureExecutor
    {
        private ScreenCaptureExecutor[] _subExecutors;

        public CompositeScreenCaptureExecutor(Element rootElement, ScreenCaptureGenerator generator, params ScreenCaptureExecutor[] subExecutors)
            : base(rootElement, Enumerable.Empty<ContentWrapper>(), generator)
        { 
            _subExecutors = subExecutors;
        }

        public override Task ExecuteAllScreenCaptureTasksAsync(
            System.Collections.Generic.IEnumerable<ScreenCaptureTask> tasks,
            DocumentEditControl subEditor)
        {
            // Groups keyed by this instance become completed tasks, so unmatched tasks are skipped
            // rather than sent back into this method.
            return Task.WhenAll(tasks.GroupBy(AssignTaskToExecutor)
                .Select(g => ReferenceEquals(g.Key, this)
                    ? Task.CompletedTask
                    : g.Key.ExecuteAllScreenCaptureTasksAsync(g, subEditor)));
        }

        private ScreenCaptureExecutor AssignTaskToExecutor(ScreenCaptureTask task)
        {
            // First() throws if a task has no element wrappers. The owner of that first element is
            // tried before the task's RootElement.
            var taskOwner = task.ElementWrappers.First().Element.Owner;
            return _subExecutors.FirstOrDefault(e => ReferenceEquals(
                e.RootElement, taskOwner)) ?? _subExecutors.FirstOrDefault(
                e => ReferenceEquals(e.RootElement, task.RootElement)) ?? this;
        }

        public override Task ExecuteOneScreenCaptureTaskAsync(ScreenCaptureTask task, IViewModel viewModel)
        {
            // Returns an already completed task, since every capture runs inside the
            // sub-executors' batch calls.
            return Task.CompletedTask;
        }
    }
}
