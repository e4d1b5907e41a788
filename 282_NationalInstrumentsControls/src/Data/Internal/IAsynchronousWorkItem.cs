// Written new: declared nowhere in the tree; the asynchronous sequence coordinator's work item implements it.

namespace NationalInstruments.Controls.Data.Internal
{
    /// <summary>
    /// A piece of pipeline work queued for a background thread.
    /// </summary>
    internal interface IAsynchronousWorkItem
    {
        PipelineDataSet Data { get; }
        AsynchronousQueueBehavior QueueBehavior { get; }
    }
}
