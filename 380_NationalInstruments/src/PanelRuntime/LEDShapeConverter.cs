using Foundation;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts LEDShape enums for XAML serialization.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Core.ExportTypeConverter(typeof(Core.LEDShape), "LEDShape")]
    public class LEDShapeConverter : EnumSerializer<Core.LEDShape>
    {
    }
}
