/*
 * Exposes a list of compiler symbol rows, a read-only flag and the add button's WPF visibility.
 */
using System.Collections.ObjectModel;

namespace NationalInstruments.ComponentEditor.Design
{
    public interface ICompilerSymbolTableViewModel
    {
        ObservableCollection<ICompilerSymbolViewModel> Items { get; }
        bool IsReadOnly { get; }
        System.Windows.Visibility AddButtonVisibility { get; }
    }
}
