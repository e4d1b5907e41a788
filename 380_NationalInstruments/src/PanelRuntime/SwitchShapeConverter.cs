using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts SwitchShape enums for XAML serialization.
    /// </summary>
    [Core.ExportTypeConverter(typeof(Core.SwitchShape), "SwitchShape")]
    public class SwitchShapeConverter : EnumSerializer<Core.SwitchShape>
    {
    }
}
