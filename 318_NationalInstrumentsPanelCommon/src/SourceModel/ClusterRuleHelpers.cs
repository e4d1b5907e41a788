using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// Helpers specific to Cluster rules.
/// </summary>
public static class ClusterRuleHelpers
{
    /// <summary>Name of the cluster auto arrange.</summary>
    public const string AutoArrangeName = "AutoArrange";

    /// <summary>Name of the cluster type.</summary>
    public const string ClusterTypeName = "ClusterType";
}
