using System.Collections.ObjectModel;
using System.Windows;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Describes a view model for a table of compiler symbols.
    /// </summary>
    public interface ICompilerSymbolTableViewModel
    {
        /// <summary>
        /// Gets the compiler symbols in the table.
        /// </summary>
        ObservableCollection<ICompilerSymbolViewModel> Items { get; }

        /// <summary>
        /// Gets whether the table is read only.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets the visibility of the add button.
        /// </summary>
        Visibility AddButtonVisibility { get; }
    }

    /// <summary>
    /// Describes a view model for a single compiler symbol.
    /// </summary>
    public interface ICompilerSymbolViewModel
    {
        /// <summary>
        /// Gets or sets the name of the symbol.
        /// </summary>
        string SymbolName { get; set; }

        /// <summary>
        /// Gets or sets the value of the symbol.
        /// </summary>
        string Value { get; set; }
    }
}
