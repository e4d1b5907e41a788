namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): the cursor legend that follows a graph; the graph commands show, hide and lock
    /// the followers of this kind (the undo label is the interface's name without "Model").
    /// </summary>
    public interface ICursorLegendModel : IGraphFollowerModel
    {
    }
}
