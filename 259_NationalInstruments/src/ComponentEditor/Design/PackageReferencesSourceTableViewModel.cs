/*
 * Filters a content table of package reference rows by project state. A display option chooses the
 * filter: Enabled or Disabled keeps the rows whose ProjectState matches, and All or any other
 * value adds a filter description with no predicate. FilterSourceTable clears earlier filters
 * first, so only one option's filter is in place at a time. The constructor applies the given
 * option, or Disabled when none is passed. Row view models come from a static factory that casts
 * the table back to this type.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using System;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Package references source table view model
    /// </summary>
    internal class PackageReferencesSourceTableViewModel : ContentTableViewModel
    {
        /// <summary>
        /// Default display option
        /// </summary>
        internal const PackageReferencesDisplayOption DefaultDisplayOption = PackageReferencesDisplayOption.Disabled;

        /// <see cref="ContentTableViewModel(DataSource{IRowContent},Func{TableViewModel{IRowContent},IRowContent,ContentTableRowViewModel})" />
        public PackageReferencesSourceTableViewModel(DataSource<IRowContent> contentDataSource, PackageReferencesDisplayOption defaultDisplayOption) : base(contentDataSource,
            GenerateProjectAddonSourceTableRowViewModel)
        {
            FilterSourceTable(defaultDisplayOption);
        }
        /// <see cref="ContentTableViewModel(DataSource{IRowContent},Func{TableViewModel{IRowContent},IRowContent,ContentTableRowViewModel})" />
        public PackageReferencesSourceTableViewModel(DataSource<IRowContent> contentDataSource) : this(contentDataSource,
            PackageReferencesDisplayOption.Disabled)
        {
        }

        internal void FilterSourceTable(PackageReferencesDisplayOption option)
        {
            // Clearing first keeps the previous option's filter from staying in place alongside
            // the new one when the option changes.
            DataSource.ClearFilters();
            DataSource.AddFilterDescription(CreateFilterDescriptionForSelectedOption(option));
            DataSource.Filter();
        }

        static ContentTableRowViewModel GenerateProjectAddonSourceTableRowViewModel(
            TableViewModel<IRowContent> tableViewModel, IRowContent content)
        {
            // The cast holds because this factory is passed only to this class's own base
            // constructor.
            var projectAddonSourceTableViewModel = (PackageReferencesSourceTableViewModel)tableViewModel;
            var dataSource = projectAddonSourceTableViewModel.ContentDataSource;
            return new PackageReferencesSourceTableRowViewModel(content, dataSource, projectAddonSourceTableViewModel);
        }
        FilterDescription CreateFilterDescriptionForSelectedOption(PackageReferencesDisplayOption option)
        {
            switch (option)
            {
                case PackageReferencesDisplayOption.Enabled:
                    return new FilterDescription(row => {
                        // Every row is cast to PackageReferenceItemRowContent, so the data source
                        // must hold only that row type while this filter is active.
                        var item = (PackageReferenceItemRowContent)row;
                        return item.ProjectState == PackageReferenceProjectState.Enabled;},
                        null);
                case PackageReferencesDisplayOption.Disabled:
                    return new FilterDescription(row => {
                        var item = (PackageReferenceItemRowContent)row;
                        return item.ProjectState == PackageReferenceProjectState.Disabled;},
                        null);
                case PackageReferencesDisplayOption.All:
                default:
                    return new FilterDescription(null, null);
            }
        }
    }
}
