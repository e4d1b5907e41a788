using System.ComponentModel;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts ListSortDirection enums for XAML serialization.
    /// </summary>
    [Core.ExportTypeConverter(typeof(ListSortDirection), "ListSortDirection")]
    public class ListSortDirectionConverter : EnumSerializer<ListSortDirection>
    {
    }
}
