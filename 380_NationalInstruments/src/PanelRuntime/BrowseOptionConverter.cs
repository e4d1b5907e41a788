using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts BrowseOption enums for XAML serialization.
    /// </summary>
    [Core.ExportTypeConverter(typeof(Controls.BrowseOption), "BrowseOption")]
    public class BrowseOptionConverter : EnumSerializer<Controls.BrowseOption>
    {
    }
}
