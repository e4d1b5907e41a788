using System;

namespace NationalInstruments.Restricted.Comparison.ViewModel.Preferences
{
/// <summary>
/// Configuration for the compare window that is stored on the window so there is state per window.
/// </summary>
public interface ICompareViewTemporaryConfiguration
{
    /// <summary>
    /// Whether to show property changes or not.
    /// </summary>
    bool ShowPropertyChanges { get; set; }

    /// <summary>
    /// Whether to automatically populate the object list for a group when it is selected.
    /// </summary>
    bool AutoPopupObjectListForGroup { get; set; }
}
}
