using NationalInstruments.SystemDiagram.Design;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// An operation made in a running state keeps its dialog waiting until a state change, and one made closed lets it close.
    /// </summary>
    public class MultistageDialogOperationMendTests
    {
        [Fact]
        public void AnOperationStartedRunningIsPendingUntilItsStateChanges()
        {
            var operation = new MutableMultistageDialogOperation(MultistageDialogState.RunningLongOperation);
            var first = operation.CurrentOperation;
            Assert.False(first.IsCompleted);

            operation.UpdateState(MultistageDialogState.Closed, string.Empty);

            Assert.True(first.IsCompleted);
            Assert.True(operation.CurrentOperation.IsCompleted);
            Assert.True(new MutableMultistageDialogOperation(MultistageDialogState.Closed).CurrentOperation.IsCompleted);
        }
    }
}
