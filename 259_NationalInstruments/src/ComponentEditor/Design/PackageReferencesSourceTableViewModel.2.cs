/*
 * Table view model for a project's package references, whose rows show only the references
 * matching a display option. Each change of option replaces the whole filter set with one
 * predicate on a row's project state and reapplies it. Row view models are built on demand by a
 * static generator that hands each row this table's content data source.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.ComponentEditor.Design
{
    // This is a SCT view model class that represents the data source table.
    internal class PackageReferencesSourceTableViewModel : ContentSctViewModel
    {
        #region Public Constructors

        /// <summary>
        /// Used by the one-argument constructor, so a table built that way starts out showing only
        /// disabled references.
        /// </summary>
        internal const PackageReferencesDisplayOption DefaultDisplayOption = PackageReferencesDisplayOption.Disabled;

        public PackageReferencesSourceTableViewModel(DataSource<IRowContent> contentDataSource, PackageReferencesDisplayOption defaultDisplayOption)
            : base(contentDataSource, GenerateProjectAddonSourceTableRowViewModel)
        {
            // This runs after the base constructor, so the data source is already in place when
            // the first filter is applied.
            FilterSourceTable(defaultDisplayOption);
        }

        public PackageReferencesSourceTableViewModel(DataSource<IRowContent> contentDataSource)
            : this(contentDataSource, DefaultDisplayOption)
        {
        }

        #endregion Public Constructors

        #region Internal Methods

        internal void FilterSourceTable(PackageReferencesDisplayOption option)
        {
            // Clearing first keeps filters from piling up: after any number of calls only the last
            // option's filter is active.
            DataSource.ClearFilters();
            DataSource.AddFilterDescription(CreateFilterDescriptionForSelectedOption(option));
            DataSource.Filter();
        }

        #endregion Internal Methods

        #region Protected Methods

        // This static function is passed to the base class constructor to
        // generate row viewmodels on demand for the table.
        private static ContentSctRowViewModel GenerateProjectAddonSourceTableRowViewModel(SctViewModel<IRowContent> tableViewModel, IRowContent content)
        {
            // The cast assumes the generator is only given an instance of this class, so each new
            // row shares this table's content data source.
            var sourceTableViewModel = (PackageReferencesSourceTableViewModel)tableViewModel;
            var sourceTableContentDataSource = sourceTableViewModel.ContentDataSource;

            return new PackageReferencesSourceTableRowViewModel(content, sourceTableContentDataSource, sourceTableViewModel);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Rows are cast to PackageReferenceItemRowContent, so every row in the data source is
        /// expected to be of that type.
        /// </summary>
        private FilterDescription CreateFilterDescriptionForSelectedOption(PackageReferencesDisplayOption option)
        {
            switch (option)
            {
                case PackageReferencesDisplayOption.Enabled:
                    return new FilterDescription(
                        row => ((PackageReferenceItemRowContent)row).ProjectState == PackageReferenceProjectState.Enabled,
                        null);
                case PackageReferencesDisplayOption.Disabled:
                    return new FilterDescription(
                        row => ((PackageReferenceItemRowContent)row).ProjectState == PackageReferenceProjectState.Disabled,
                        null);
                case PackageReferencesDisplayOption.All:
                default:
                    // All, and any value not listed, pass a null predicate rather than a state
                    // test.
                    return new FilterDescription(null, null);
            }
        }

        #endregion Private Methods
    }
}
