using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts ButtonShape enums for XAML serialization.
    /// </summary>
    [Core.ExportTypeConverter(typeof(Core.ButtonShape), "ButtonShape")]
    public class ButtonShapeConverter : EnumSerializer<Core.ButtonShape>
    {
    }
}
