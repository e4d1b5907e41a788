using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts DataGridColumnSizeMode enums for XAML serialization.
    /// </summary>
    [Core.ExportTypeConverter(typeof(Controls.DataGridColumnSizeMode), "DataGridColumnSizeMode")]
    public class DataGridColumnSizeModeConverter : EnumSerializer<Controls.DataGridColumnSizeMode>
    {
    }
}
