using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts ArrowLocation enums for XAML serialization.
    /// </summary>
    [Core.ExportTypeConverter(typeof(Core.ArrowLocation), "ArrowLocation")]
    public class ArrowLocationConverter : EnumSerializer<Core.ArrowLocation>
    {
    }
}
