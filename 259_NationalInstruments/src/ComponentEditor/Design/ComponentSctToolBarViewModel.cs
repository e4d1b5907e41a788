/*
 * Builds the filter toolbar for a component source table and turns its drop-down choices into
 * table filters. UpdateCommands picks which filter drop-downs to show from the component type,
 * creates each from one of the creation-info fields at the bottom, and records it in a private
 * list that the other members read. IsClearAllButtonEnabled and CreateFilterDescriptions look only
 * at drop-downs that have filter options set, while ClearAllFilters resets every drop-down and
 * then refilters the component view model. Each drop-down option carries one of the row predicates
 * below, which check a row's capability flag before reading its boolean column value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The view model for the scalable configuration headerControl on <see cref="ComponentItemSourceControl"/>.
    /// </summary>
    public sealed class ComponentSctToolBarViewModel : SctToolBarViewModel
    {
        /// <summary>
        /// Holds the drop-downs created by the latest UpdateCommands call. Instance field
        /// initializers run before the base constructor, so this list already exists if the base
        /// constructor calls UpdateCommands.
        /// </summary>
        private readonly List<ComponentFilterDropDownButtonViewModel> _dropDownButtonViewModels = new List<ComponentFilterDropDownButtonViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSctToolBarViewModel"/> class.
        /// </summary>
        public ComponentSctToolBarViewModel(ComponentSourceTableViewModel viewModel)
            : base(viewModel)
        {
        }
        /// <summary>
        /// Gets a value indicating whether the clear all button is enabled.
        /// </summary>
        public bool IsClearAllButtonEnabled
        {
            get
            {
                // True when at least one tracked drop-down has filter options set. With no
                // drop-downs, as before UpdateCommands has run, Any returns false.
                return _dropDownButtonViewModels.Any(item => item.IsClearFilterOptionsEnabled);
            }
        }

        /// <summary>
        /// Creates the filter descriptions.
        /// </summary>
        public IEnumerable<FilterDescription> CreateFilterDescriptions()
        {
            // This is a deferred iterator, so drop-down state is read when the caller enumerates,
            // not when the method is called; a drop-down with nothing set contributes no
            // description.
            foreach(var viewModel in _dropDownButtonViewModels)
            {
                if (viewModel.IsClearFilterOptionsEnabled)
                {
                    yield return viewModel.CreateFilterDescription();
                }
            }
        }

        /// <summary>
        /// Clears all filter options.
        /// </summary>
        public void ClearAllFilters()
        {
            // Filter runs once, after every drop-down has been reset, rather than once per
            // drop-down.
            foreach (var viewModel in _dropDownButtonViewModels)
            {
                viewModel.Reset();
            }
        
            ((ComponentSourceTableViewModel)TableViewModel).ComponentViewModel.Filter();
        }
        /// <summary>
        ///  Updates all button commands.
        /// </summary>
        protected override void UpdateCommands()
        {
            // Rebuilds the tracked list from scratch so drop-downs from an earlier call stop
            // counting toward IsClearAllButtonEnabled and CreateFilterDescriptions. The cast on
            // the next line throws InvalidCastException unless TableViewModel is a
            // ComponentSourceTableViewModel.
            _dropDownButtonViewModels.Clear();
            var componentViewModel = ((ComponentSourceTableViewModel)TableViewModel).ComponentViewModel;

            // Add the top level filter only at the top level.
            if (componentViewModel.ComponentType == SourceModel.ComponentType.Application)
            {
                var topLevelDropDownButtonViewModel = CreateFilterDropDownButtonViewModel(_topLevelFilterInfo);
                // Each view model is wrapped in a shell button added to Items and is also kept in
                // the tracked list. Adding it only to Items would show the drop-down but leave it
                // out of clear-all and the filter descriptions.
                Items.Add(ComponentFilterDropDownButton.CreateShellDropDownButton(topLevelDropDownButtonViewModel));
                _dropDownButtonViewModels.Add(topLevelDropDownButtonViewModel);
            }
            
            // Add the export filter only for lower level components.
            if (componentViewModel.ComponentType == SourceModel.ComponentType.ComponentConversion)
            {
                var exportDropDownButtonViewModel = CreateFilterDropDownButtonViewModel(_exportFilterInfo);
                Items.Add(ComponentFilterDropDownButton.CreateShellDropDownButton(exportDropDownButtonViewModel));
                _dropDownButtonViewModels.Add(exportDropDownButtonViewModel);
            }
            // Every component type gets this drop-down. An Application shows top-level then
            // always-included, a ComponentConversion shows export then always-included, and any
            // other type shows only this one.
            var alwaysIncludedDropDownButtonViewModel = CreateFilterDropDownButtonViewModel(_alwaysIncludedFilterInfo);
            Items.Add(ComponentFilterDropDownButton.CreateShellDropDownButton(alwaysIncludedDropDownButtonViewModel));
            _dropDownButtonViewModels.Add(alwaysIncludedDropDownButtonViewModel);

            // Add the remaining top level items
            Items.Add(CreateVerticalSeparator(System.Windows.HorizontalAlignment.Left));
            // The command instance pairs ClearAllFilterOptionsCommand with this toolbar view
            // model. The button is right-aligned, while the separator added before it is
            // left-aligned.
            var clearAllToolBarButton = CreateShellButton(new ShellCommandInstance(ComponentCommands.ClearAllFilterOptionsCommand, this));
            clearAllToolBarButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            Items.Add(clearAllToolBarButton);
        }
        /// <summary>
        /// Creates a filter drop down button view model from a <see cref="FilterDropDownButtonViewModelCreationInfo"/>.
        /// </summary>
        private ComponentFilterDropDownButtonViewModel CreateFilterDropDownButtonViewModel(FilterDropDownButtonViewModelCreationInfo filterViewModelInfo)
        {
            // Builds one drop-down from its creation info. The category and label go to the
            // constructor together with the table's component view model, and the nested option
            // lists become its context menu items.
            var componentViewModel = ((ComponentSourceTableViewModel)TableViewModel).ComponentViewModel;
            var result = new ComponentFilterDropDownButtonViewModel(filterViewModelInfo.ComponentFilterCategory, componentViewModel, filterViewModelInfo.LabelTitle);
            result.SetContextMenuItems(filterViewModelInfo.FilterCommandCreationInfos);
            return result;
        }

        /// <summary>
        /// Determines whether a row is a top level VI.
        /// </summary>
        private static bool IsRowTopLevel(ComponentItemRowContent rowContent)
        {
            // Rows that cannot be top level never match. A capable row whose column value is null,
            // or is anything other than a boxed true, also returns false.
            if (!rowContent.CanBeTopLevel)
            {
                return false;
            }
            var value = rowContent.GetValue(ComponentItemDataSource.TopLevelColumnDescriptor.Column);
            return value != null && value.Equals(true);
        }
        /// <summary>
        /// Determines whether a row is not a top level VI.
        /// </summary>
        private static bool IsRowNotTopLevel(ComponentItemRowContent rowContent)
        {
            // Rows that cannot be top level return false here and are left to IsRowNotApplicable,
            // so the three top-level options split rows by flag and by value. A capable row with a
            // null value matches none of the three.
            if (!rowContent.CanBeTopLevel)
            {
                return false;
            }
            var value = rowContent.GetValue(ComponentItemDataSource.TopLevelColumnDescriptor.Column);
            return value != null && value.Equals(false);
        }
        /// <summary>
        /// Determines whether a row is not applicable to being top level VI.
        /// </summary>
        private static bool IsRowNotApplicable(ComponentItemRowContent rowContent)
        {
            return !rowContent.CanBeTopLevel;
        }
        /// <summary>
        /// Determines whether a row is an export.
        /// </summary>
        private static bool IsRowExported(ComponentItemRowContent rowContent)
        {
            // A row counts as exported only when it can be exported and its export column holds
            // true.
            if (!rowContent.CanBeExported)
            {
                return false;
            }
            var value = rowContent.GetValue(ComponentItemDataSource.ExportColumnDescriptor.Column);
            return value != null && value.Equals(true);
        }
        /// <summary>
        /// Determines whether a row is not an export.
        /// </summary>
        private static bool IsRowNotExported(ComponentItemRowContent rowContent)
        {
            // Unlike the top-level predicates, rows that cannot be exported count as not exported.
            // The export filter has no separate not-applicable option, so such rows show under
            // this one; a capable row with a null value still matches neither export option.
            if (!rowContent.CanBeExported)
            {
                return true;
            }
            var value = rowContent.GetValue(ComponentItemDataSource.ExportColumnDescriptor.Column);
            return value != null && value.Equals(false);
        }
        /// <summary>
        /// Determines whether a row is always included.
        /// </summary>
        private static bool IsRowAlwaysIncluded(ComponentItemRowContent rowContent)
        {
            if (!rowContent.CanBeAlwaysIncluded)
            {
                return false;
            }
            var value = rowContent.GetValue(ComponentItemDataSource.AlwaysIncludeColumnDescriptor.Column);
            return value != null && value.Equals(true);
        }
        
        /// <summary>
        /// Determines whether a row is not always included.
        /// </summary>
        private static bool IsRowNotAlwaysIncluded(ComponentItemRowContent rowContent)
        {
            // Rows that cannot be always included count as not always included, following the same
            // rule as IsRowNotExported.
            if (!rowContent.CanBeAlwaysIncluded)
            {
                return true;
            }
            var value = rowContent.GetValue(ComponentItemDataSource.AlwaysIncludeColumnDescriptor.Column);
            return value != null && value.Equals(false);
        }

        /// <summary>
        /// Holds the information necessary to create a <see cref="ComponentFilterDropDownButtonViewModel"/>.
        /// </summary>
        private class FilterDropDownButtonViewModelCreationInfo
        {
            /// <summary>
            /// Set only by the constructor below. Instances live in readonly fields and are read by
            /// CreateFilterDropDownButtonViewModel.
            /// </summary>
            public ComponentFilterCategory ComponentFilterCategory { get; private set; }
            public string LabelTitle { get; private set; }
            /// <summary>
            /// The outer list is handed unchanged to SetContextMenuItems, and each info in this
            /// class supplies a single inner list.
            /// </summary>
            public List<List<ComponentFilterCommandCreationInfo>> FilterCommandCreationInfos { get; private set; }

            public FilterDropDownButtonViewModelCreationInfo(ComponentFilterCategory componentFilterCategory, string lableTitle, List<List<ComponentFilterCommandCreationInfo>> filterCommandCreationInfos)
            {
                ComponentFilterCategory = componentFilterCategory;
                LabelTitle = lableTitle;
                FilterCommandCreationInfos = filterCommandCreationInfos;
            }
        }
        /// <summary>
        /// Three top-level options: top level, not top level and not applicable. Each pairs a
        /// localized label with the row predicate that decides whether a row matches.
        /// </summary>
        private readonly FilterDropDownButtonViewModelCreationInfo _topLevelFilterInfo =
            new FilterDropDownButtonViewModelCreationInfo(ComponentFilterCategory.TopLevel, LocalizedStrings.ComponentSctToolBar_TopLevelFilterButtonLabelTitle,
            new List<List<ComponentFilterCommandCreationInfo>>{
                                new List<ComponentFilterCommandCreationInfo>
                                {
                                    new ComponentFilterCommandCreationInfo("TopLevelVI", LocalizedStrings.ComponentSctToolBar_ShowTopLevelVI, IsRowTopLevel),
                                    new ComponentFilterCommandCreationInfo("NotTopLevelVI", LocalizedStrings.ComponentSctToolBar_ShowNotTopLevelVI,  IsRowNotTopLevel),
                                    new ComponentFilterCommandCreationInfo("NotApplicable", LocalizedStrings.ComponentSctToolBar_ShowNotApplicable,IsRowNotApplicable)
                                }
                            });
        
        /// <summary>
        /// There is no not-applicable entry here, because IsRowNotExported already takes in rows
        /// that cannot be exported.
        /// </summary>
        private readonly FilterDropDownButtonViewModelCreationInfo _exportFilterInfo =
            new FilterDropDownButtonViewModelCreationInfo(ComponentFilterCategory.Export, LocalizedStrings.ComponentSctToolBar_ExportFilterButtonLabelTitle,
            new List<List<ComponentFilterCommandCreationInfo>>{
                                new List<ComponentFilterCommandCreationInfo>
                                {
                                    new ComponentFilterCommandCreationInfo("Exports", LocalizedStrings.ComponentSctToolBar_ShowExports, IsRowExported),
                                    new ComponentFilterCommandCreationInfo("DoesNotExport", LocalizedStrings.ComponentSctToolBar_ShowDoesNotExport, IsRowNotExported)
                                }
                            });

        /// <summary>
        /// Like the export options, this filter has two entries, and rows that cannot be always
        /// included fall under the second.
        /// </summary>
        private readonly FilterDropDownButtonViewModelCreationInfo _alwaysIncludedFilterInfo =
            new FilterDropDownButtonViewModelCreationInfo(ComponentFilterCategory.AlwaysIncluded, LocalizedStrings.ComponentSctToolBar_AlwaysIncludeFilterButtonLabelTitle,
            new List<List<ComponentFilterCommandCreationInfo>>{
                                new List<ComponentFilterCommandCreationInfo>
                                {
                                    new ComponentFilterCommandCreationInfo("AlwaysIncluded", LocalizedStrings.ComponentSctToolBar_ShowAlwaysIncluded,  IsRowAlwaysIncluded),
                                    new ComponentFilterCommandCreationInfo("NotAlwaysIncluded", LocalizedStrings.ComponentSctToolBar_ShowNotAlwaysIncluded, IsRowNotAlwaysIncluded)
                                }
                            });
    }
}
