using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): a part that follows a graph (its legends and tools). The graph commands
    /// show, hide and lock the followers of one kind, named by the interface they implement
    /// (<see cref="IPlotLegendModel"/>, <see cref="ICursorLegendModel"/>, ...), among a graph's follower controls
    /// (<see cref="ILeaderControl.FollowerControls"/>), so each is a follower control.
    /// </summary>
    public interface IGraphFollowerModel : IFollowerControl
    {
    }
}
