using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts MultipleSelectionModes enums for XAML serialization.
    /// </summary>
    [Core.ExportTypeConverter(typeof(Controls.MultipleSelectionModes), "MultipleSelectionModes")]
    public class MultipleSelectionTypesConverter : EnumSerializer<Controls.MultipleSelectionModes>
    {
    }
}
