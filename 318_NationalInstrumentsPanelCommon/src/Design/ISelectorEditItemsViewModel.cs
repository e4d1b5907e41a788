using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.Design;

/// <summary>
/// Represents a platform-agnostic interface that every selector edit panel view model exposes
/// </summary> 
public interface ISelectorEditItemsViewModel : IViewModel
{
    /// <summary>
    /// This indicates the current selection in item list.
    /// </summary>
    int SelectedIndex { get; }
}
