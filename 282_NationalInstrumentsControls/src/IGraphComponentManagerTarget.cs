// Written new: declared nowhere in the tree; the graphs implement it explicitly with these members; the component
// managers hand it to the plot and scale observers as their renderable graph.
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The graph that a graph component manager reports the changes of its plots and scales to.
    /// </summary>
    internal interface IGraphComponentManagerTarget : IRenderableGraph
    {
        bool BeginInvalidatePipeline();
        void InvalidatePipeline(bool pipelineInvalidated);
        void InvalidatePlots(IndexSet plotIndices);
        void InvalidateVisuals(IndexSet plotIndices, bool force);
        void OnPlotVisualChange(int plotIndex);
        void OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change);
        void OnScaleVisualChange(IScale scale, bool add);
    }
}
