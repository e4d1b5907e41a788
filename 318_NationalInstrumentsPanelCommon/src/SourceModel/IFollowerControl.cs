using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// LeaderControl allowing certain control properties to propagate to all FollowerControls
/// </summary>
[StableApi]
public interface ILeaderControl
{
    /// <summary>
    /// List of Follower controls
    /// </summary>
    List<IFollowerControl> FollowerControls { get; }
}

/// <summary>
/// Interface on uimodel to allow certain control properties to propagate from Leader to Follower
/// </summary>
[StableApi]
public interface IFollowerControl : IFollowerModel
{
    /// <summary>
    /// Returns leader of this control
    /// </summary>
    UIModel Model { get; }

    /// <summary>
    /// Gets whether the follower is shown.
    /// </summary>
    bool Visible { get; }

    /// <summary>
    /// Gets the follower's bounds.
    /// </summary>
    SMRect Bounds { get; }
}
