using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences
{
/// <summary>
/// Interface for the tab info of compare filters preference tab.
/// </summary>
public interface ICompareFiltersTabInfo
{
    /// <summary>
    /// The category weight for all the matches in the collection.
    /// </summary>
    [DefaultValue(0.5)]
    double Weight { get; }
}
}
