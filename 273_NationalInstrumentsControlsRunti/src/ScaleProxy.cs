using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Runtime Proxy for Scale
    /// </summary>
    [HasLocalizableResources(nameof(ScaleProxy))]
    public class ScaleProxy : ControlReferenceProxy
    {
        /// <summary>
        /// Range diagram type id
        /// </summary>
        public const string RangeCustomDiagramTypeId = "ScaleProxy_Range";
    }
}
