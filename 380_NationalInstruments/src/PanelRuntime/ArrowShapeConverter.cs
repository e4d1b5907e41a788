using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts ArrowShape enums for XAML serialization.
    /// </summary>
    [Core.ExportTypeConverter(typeof(Core.ArrowShape), "ArrowShape")]
    public class ArrowShapeConverter : EnumSerializer<Core.ArrowShape>
    {
    }
}
