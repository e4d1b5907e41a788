using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The model of a panel control (a numeric, a Boolean, a cluster, an array...): the panel model's code finds a
    /// control's model through it (<c>QueryService&lt;IControlModel&gt;()</c>) and casts it to the kind of control it
    /// handles (<see cref="IArrayModel"/>, <see cref="INumericModel"/>, <see cref="IClusterModel"/>, ...).
    /// </summary>
    [StableApi]
    public interface IControlModel
    {
    }
}
