using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Represents a RangeScale in the runtime environment.
    /// </summary>
    [HasLocalizableResources("RangeScaleProxy")]
    public class RangeScaleProxy : ScaleProxy
    {
    }
}
