namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences
{
    /// <summary>
    /// A tab of the compare filters preferences page (exported with <see cref="ICompareFiltersTabInfo"/>).
    /// </summary>
    public interface ICompareFiltersTab
    {
        /// <summary>The tab's name.</summary>
        string FiltersTabName { get; }

        /// <summary>Saves the tab's changes.</summary>
        void CommitChanges();

        /// <summary>Puts the tab's filters back to their defaults.</summary>
        void NotifyResetDefaults();
    }
}
