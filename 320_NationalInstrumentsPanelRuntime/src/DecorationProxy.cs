using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Provides a decorative proxy for an object.
    /// </summary>
    [HasLocalizableResources(nameof(DecorationProxy))]
    public class DecorationProxy : GObjectProxy
    {
    }

}
