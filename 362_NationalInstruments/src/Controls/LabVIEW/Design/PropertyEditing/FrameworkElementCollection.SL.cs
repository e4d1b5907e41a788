using System.Windows;
using System.Collections.ObjectModel;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Utility class to create a Collection of type FrameworkElement
    /// </summary>
    public class FrameworkElementCollection : ObservableCollection<FrameworkElement>
    {
    }
}
