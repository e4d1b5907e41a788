using Foundation;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts DataGridLength structures to and from text representations
    /// used to store them for XAML serialization.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Core.ExportTypeConverter(typeof(DataGridLength), "DataGridLength")]
    public class DataGridLengthTypeConverter : Controls.Converters.DataGridLengthConverter
    {
    }
}
