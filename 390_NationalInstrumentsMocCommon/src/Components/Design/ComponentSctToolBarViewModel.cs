/*
 * Builds the filter drop-downs of a component source table's toolbar and turns their state into
 * filter descriptions. UpdateCommands empties the view-model list. It then adds a top-level filter
 * for Application components, an export filter for Library components and an always-included
 * filter for every type, followed by a separator and a right-aligned clear-all button. Each
 * drop-down is made from a creation-info field that pairs a category and a label with groups of
 * commands. Each command holds an id, a label and a static row predicate. IsClearAllButtonEnabled,
 * CreateFilterDescriptions and ClearAllFilters read the list filled there, so they see only the
 * drop-downs from the latest UpdateCommands call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
    internal sealed class ComponentSctToolBarViewModel : SctToolBarViewModel
    {
        /// <summary>
        /// Gets whether the ClearAllFilters button should be enabled for the ComponentType
        /// </summary>
        public bool IsClearAllButtonEnabled => _dropDownButtonViewModels.Any(item => item.IsClearFilterOptionsEnabled);

        /// <summary>
        /// Holds the view models of the drop-downs now on the toolbar, in the order they were
        /// added. Items holds only the matching buttons, so this list is how the other members
        /// reach each drop-down's filter state.
        /// </summary>
        private readonly List<ComponentFilterDropDownButtonViewModel> _dropDownButtonViewModels =
            new List<ComponentFilterDropDownButtonViewModel>();

        /// <summary>
        /// List of all top level filter commands used during the UpdateComands call. 
        /// </summary>
        private readonly FilterDropDownButtonViewModelCreationInfo _topLevelFilterInfo =
            new FilterDropDownButtonViewModelCreationInfo(
                ComponentFilterCategory.TopLevel,
                LocalizedStrings.ComponentSctToolBar_TopLevelFilterButtonLabelTitle,
                new List<List<ComponentFilterCommandCreationInfo>>
                {
                    new List<ComponentFilterCommandCreationInfo>
                    {
                        // Every row matches at most one of these three options. Rows with
                        // CanBeTopLevel false match only NotApplicable. The others match
                        // TopLevelVI when the column holds true and NotTopLevelVI when it holds
                        // false, and a row whose column value is null matches none.
                        new ComponentFilterCommandCreationInfo("TopLevelVI",
                            LocalizedStrings.ComponentSctToolBar_ShowTopLevelVI,
                            IsRowTopLevel),
                        new ComponentFilterCommandCreationInfo("NotTopLevelVI",
                            LocalizedStrings.ComponentSctToolBar_ShowNotTopLevelVI,
                            IsRowNotTopLevel),
                        new ComponentFilterCommandCreationInfo("NotApplicable",
                            LocalizedStrings.ComponentSctToolBar_ShowNotApplicable,
                            IsRowNotApplicable)
                    }
                });

        /// <summary>
        /// List of all filter commands used during the UpdateComands call for exports 
        /// </summary>
        private readonly FilterDropDownButtonViewModelCreationInfo _exportFilterInfo =
            new FilterDropDownButtonViewModelCreationInfo(
                ComponentFilterCategory.Export,
                LocalizedStrings.ComponentSctToolBar_ExportFilterButtonLabelTitle,
                new List<List<ComponentFilterCommandCreationInfo>>
                {
                    new List<ComponentFilterCommandCreationInfo>
                    {
                        // There is no not-applicable option here. Rows that cannot be exported are
                        // matched by DoesNotExport, so a row with CanBeExported false and a row
                        // whose export column holds false both appear under that option.
                        new ComponentFilterCommandCreationInfo("Exports",
                            LocalizedStrings.ComponentSctToolBar_ShowExports,
                            IsRowExported),
                        new ComponentFilterCommandCreationInfo("DoesNotExport",
                            LocalizedStrings.ComponentSctToolBar_ShowDoesNotExport,
                            IsRowNotExported)
                    }
                });

        /// <summary>
        /// List of all filter commands used during the UpdateComands call for always included items 
        /// </summary>
        private readonly FilterDropDownButtonViewModelCreationInfo _alwaysIncludedFilterInfo =
            new FilterDropDownButtonViewModelCreationInfo(
                ComponentFilterCategory.AlwaysIncluded,
                LocalizedStrings.ComponentSctToolBar_AlwaysIncludeFilterButtonLabelTitle,
                new List<List<ComponentFilterCommandCreationInfo>>
                {
                    new List<ComponentFilterCommandCreationInfo>
                    {
                        // Same shape as the export filter: rows with CanBeAlwaysIncluded false
                        // count as NotAlwaysIncluded rather than getting an option of their own.
                        new ComponentFilterCommandCreationInfo("AlwaysIncluded",
                            LocalizedStrings.ComponentSctToolBar_ShowAlwaysIncluded,
                            IsRowAlwaysIncluded),
                        new ComponentFilterCommandCreationInfo("NotAlwaysIncluded",
                            LocalizedStrings.ComponentSctToolBar_ShowNotAlwaysIncluded,
                            IsRowNotAlwaysIncluded)
                    }
                });

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSctToolBarViewModel"/> class.
        /// </summary>
        /// <param name="viewModel">The SCT view model.</param>
        public ComponentSctToolBarViewModel(ComponentSourceTableViewModel viewModel)
            : base(viewModel)
        {
        }

        /// <summary>
        /// Creates an enumerable of filter descriptions for all the enabled filters.
        /// </summary>
        /// <returns>An enumerable of filter descriptions.</returns>
        public IEnumerable<FilterDescription> CreateFilterDescriptions()
        {
            // As an iterator, this reads the list only when the caller enumerates the result, so
            // the descriptions reflect the drop-downs present at that moment, in toolbar order.
            foreach (var filterViewModel in _dropDownButtonViewModels)
            {
                // Drop-downs with this flag off add nothing; if none has it set, the sequence is
                // empty.
                if (filterViewModel.IsClearFilterOptionsEnabled)
                {
                    yield return filterViewModel.CreateFilterDescription();
                }
            }
        }

        /// <summary>
        /// Reset the filter to a show all state.
        /// </summary>
        public void ClearAllFilters()
        {
            foreach (var filterViewModel in _dropDownButtonViewModels)
            {
                // Every drop-down is reset before Filter runs, so the table is filtered once with
                // all options cleared instead of once per drop-down.
                filterViewModel.Reset();
            }

            ((ComponentSourceTableViewModel) SctViewModel).ComponentViewModel.Filter();
        }

        /// <summary>
        /// Update all commands
        /// </summary>
        protected override void UpdateCommands()
        {
            // The list is rebuilt from scratch on each call, so drop-downs from an earlier
            // component type do not stay in the filter state.
            _dropDownButtonViewModels.Clear();

            ComponentViewModel componentViewModel = ((ComponentSourceTableViewModel) SctViewModel).ComponentViewModel;

            // This check and the Library check below compare the same value, so at most one of
            // them adds a drop-down; other component types get neither.
            if (componentViewModel.ComponentType == SourceModel.ComponentType.Application)
            {
                ComponentFilterDropDownButtonViewModel topLevelFilterViewModel =
                    CreateFilterDropDownButtonViewModel(_topLevelFilterInfo);

                Items.Add(ComponentFilterDropDownButton.CreateShellDropDownButton(topLevelFilterViewModel));
                // The button goes to Items for display and the view model is kept here. For an
                // Application the list ends up as top-level, then always-included.
                _dropDownButtonViewModels.Add(topLevelFilterViewModel);
            }

            if (componentViewModel.ComponentType == SourceModel.ComponentType.Library)
            {
                ComponentFilterDropDownButtonViewModel exportFilterViewModel =
                    CreateFilterDropDownButtonViewModel(_exportFilterInfo);

                Items.Add(ComponentFilterDropDownButton.CreateShellDropDownButton(exportFilterViewModel));
                _dropDownButtonViewModels.Add(exportFilterViewModel);
            }

            // Added for every component type, so the list always holds one or two drop-downs, with
            // this one last.
            ComponentFilterDropDownButtonViewModel alwaysIncludeFilterViewModel =
                CreateFilterDropDownButtonViewModel(_alwaysIncludedFilterInfo);

            Items.Add(ComponentFilterDropDownButton.CreateShellDropDownButton(alwaysIncludeFilterViewModel));
            _dropDownButtonViewModels.Add(alwaysIncludeFilterViewModel);

            // Add spliter bar
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));

            // Add clear all button
            var clearAllButton = CreateShellButton(new ShellCommandInstance(ComponentCommands.ClearAllFilterOptionsCommand, this));
            clearAllButton.HorizontalAlignment = HorizontalAlignment.Right;
            Items.Add(clearAllButton);
        }

        /// <summary>
        /// Create a drop down list view model.
        /// </summary>
        /// <param name="filterViewModelInfo">The filter description.</param>
        /// <returns>A View Model.</returns>
        private ComponentFilterDropDownButtonViewModel CreateFilterDropDownButtonViewModel(
            FilterDropDownButtonViewModelCreationInfo filterViewModelInfo)
        {
            // The cast relies on SctViewModel being the ComponentSourceTableViewModel given to the
            // constructor; any other type throws an InvalidCastException.
            ComponentViewModel componentViewModel = ((ComponentSourceTableViewModel) SctViewModel).ComponentViewModel;

            var viewModel = new ComponentFilterDropDownButtonViewModel(
                filterViewModelInfo.ComponentFilterCategory,
                componentViewModel,
                filterViewModelInfo.LabelTitle);

            // The same nested lists from the readonly creation-info field are passed on every
            // UpdateCommands call; the outer list groups the inner lists of commands.
            viewModel.SetContextMenuItems(filterViewModelInfo.FilterCommandCreationInfos);

            return viewModel;
        }

        #region Filter methods

        /// <summary>
        /// Rows that cannot be top level never match, whatever their column value.
        /// </summary>
        private static bool IsRowTopLevel(ComponentItemRowContent rowContent)
        {
            if (!rowContent.CanBeTopLevel)
            {
                return false;
            }

            var value = rowContent.GetValue(rowContent.DataSource.TopLevelColumnDescriptor.Column);

            // Equals(true) matches only a boxed true, so a null, false or non-bool value gives
            // false.
            return value != null && value.Equals(true);
        }

        private static bool IsRowNotTopLevel(ComponentItemRowContent rowContent)
        {
            if (!rowContent.CanBeTopLevel)
            {
                return false;
            }

            var value = rowContent.GetValue(rowContent.DataSource.TopLevelColumnDescriptor.Column);

            // Only a boxed false matches; a null value makes the row match neither this predicate
            // nor IsRowTopLevel.
            return value != null && value.Equals(false);
        }

        private static bool IsRowNotApplicable(ComponentItemRowContent rowContent)
        {
            // The exact complement of CanBeTopLevel, so it never overlaps with the two predicates
            // above.
            return !rowContent.CanBeTopLevel;
        }

        private static bool IsRowExported(ComponentItemRowContent rowContent)
        {
            if (!rowContent.CanBeExported)
            {
                return false;
            }

            var value = rowContent.GetValue(rowContent.DataSource.ExportColumnDescriptor.Column);

            return value != null && value.Equals(true);
        }

        private static bool IsRowNotExported(ComponentItemRowContent rowContent)
        {
            // Unlike IsRowNotTopLevel, this counts rows that cannot be exported as not exported,
            // so they match here rather than being left out of every export option.
            if (!rowContent.CanBeExported)
            {
                return true;
            }

            var value = rowContent.GetValue(rowContent.DataSource.ExportColumnDescriptor.Column);

            // For an exportable row, a null value matches neither IsRowExported nor this
            // predicate.
            return value != null && value.Equals(false);
        }

        private static bool IsRowAlwaysIncluded(ComponentItemRowContent rowContent)
        {
            if (!rowContent.CanBeAlwaysIncluded)
            {
                return false;
            }

            var value = rowContent.GetValue(rowContent.DataSource.AlwaysIncludeColumnDescriptor.Column);

            return value != null && value.Equals(true);
        }

        private static bool IsRowNotAlwaysIncluded(ComponentItemRowContent rowContent)
        {
            // Rows that cannot be always included match here, in the same way as in
            // IsRowNotExported.
            if (!rowContent.CanBeAlwaysIncluded)
            {
                return true;
            }

            var value = rowContent.GetValue(rowContent.DataSource.AlwaysIncludeColumnDescriptor.Column);

            return value != null && value.Equals(false);
        }

        #endregion

        /// <summary>
        /// Class to hold all the information necessary to construct a FilterDropDownButtonViewModel.
        /// </summary>
        private class FilterDropDownButtonViewModelCreationInfo
        {
            /// <summary>
            /// Creates filter info to add to the tool bar.
            /// </summary>
            /// <param name="componentFilterCategory">The category of the component filter.</param>
            /// <param name="labelTitle">The label title used in the filter picker.</param>
            /// <param name="filterCommandCreationInfos">The filters creation information.</param>
            public FilterDropDownButtonViewModelCreationInfo(ComponentFilterCategory componentFilterCategory,
                string labelTitle, List<List<ComponentFilterCommandCreationInfo>> filterCommandCreationInfos)
            {
                // The values are only stored; the list is kept by reference, not copied.
                ComponentFilterCategory = componentFilterCategory;
                LabelTitle = labelTitle;
                FilterCommandCreationInfos = filterCommandCreationInfos;
            }

            /// <summary>
            /// Gets the CompoentFilterCategory.
            /// </summary>
            public ComponentFilterCategory ComponentFilterCategory { get; private set; }

            /// <summary>
            /// Gets the LabelTitle.
            /// </summary>
            public string LabelTitle { get; private set; }

            /// <summary>
            /// Gets the filter command creation infos.
            /// </summary>
            public List<List<ComponentFilterCommandCreationInfo>> FilterCommandCreationInfos { get; private set; }
        }
    }
}
