// Written new: declared nowhere in the tree; the pipeline steps implement it.

namespace NationalInstruments.Controls.Data.Internal
{
    /// <summary>
    /// A step of the graph data pipeline.
    /// </summary>
    internal interface IPipelineStep
    {
        PipelineContractCollection Contracts { get; }
        void Invoke(PipelineDataSet data);
    }
}
