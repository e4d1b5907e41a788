/*
 * Holds the state behind a component filter drop-down. That state is a map from each filter check
 * box to its filter method, plus the menu list built from it. SetContextMenuItems rebuilds both: a
 * clear item comes first, then a separator and the check boxes for each group. Toggling a box or
 * choosing clear runs a static handler. That handler reaches this instance through the command
 * parameter, updates the checked state, recomputes the label and calls Filter on the component
 * view model. CreateFilterDescription turns the checked boxes into a row predicate.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// ViewModel for <see cref="ComponentFilterDropDownButton"/>.
    /// </summary>
    public sealed class ComponentFilterDropDownButtonViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Unique-id suffix for the clear command, combined with the prefix and category in
        /// BuildCommandUniqueId.
        /// </summary>
        private const string ClearCommandId = "Clear";
        private readonly ComponentViewModel _componentViewModel;
        private readonly string _label;
        private string _labelTitle;

        /// <summary>
        ///  property change event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the command source ex for context menu command.
        /// </summary>
        public IEnumerable<ICommandSourceEx> ContextMenuItems => _contextMenuItems;

        /// <summary>
        ///  Gets the category of this filter drop down button.
        /// </summary>
        public ComponentFilterCategory Category { get; private set; }

        /// <summary>
        /// Gets if clear FilterOptions is enabled.
        /// </summary>
        public bool IsClearFilterOptionsEnabled
        {
            // This getter is what CanClearFilterOptions uses, so the clear item is enabled only
            // while at least one box is checked.
            get { return _filterMap.Any(item => ((ToggleButton)item.Key).IsChecked == true); }
        }

        /// <summary>
        ///  Gets the label title.
        /// </summary>
        public string LabelTitle
        {
            get { return _labelTitle; }
            set
            {
                // The equality guard keeps the bound button from getting change notifications when
                // the text is unchanged.
                if (_labelTitle == value) { return; }

                _labelTitle = value;
                NotifyPropertyChanged("LabelTitle");
            }
        }
        
        /// <summary>
        /// Keys are the menu check boxes, whose IsChecked is the source of truth for the label
        /// count and for the filter predicate.
        /// </summary>
        private readonly Dictionary<ShellCheckBox, ComponentFilterMethod> _filterMap =
                            new Dictionary<ShellCheckBox, ComponentFilterMethod>();
        private readonly List<ICommandSourceEx> _contextMenuItems = new List<ICommandSourceEx>();

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="category"> The category of the filter drop down button.</param>
        /// <param name="componentViewModel">View model for the component filter source.</param>
        /// <param name="label">text label.</param>
        public ComponentFilterDropDownButtonViewModel(ComponentFilterCategory category, ComponentViewModel componentViewModel, string label)
        {
            Verifier.VerifyArgumentIsNotNull(componentViewModel, "componentViewModel");

            Category = category;
            _componentViewModel = componentViewModel;
            _label = label;
            // The map is still empty here, so the initial label is the bare label text.
            UpdateLabelTitle();
        }

        /// <summary>
        /// Method to reset all commands and labels.
        /// </summary>
        internal void Reset()
        {
            foreach (var filterPair in _filterMap)
            {
                var command = filterPair.Key;                
                // The command parameter's checked flag and the box's IsChecked are both cleared so
                // that they stay in agreement. The filter itself is not reapplied here;
                // HandleClearFilterOptions calls ApplyFilter afterward.
                CheckableCommandParameter.SetChecked(command.CommandParameter, false);
                command.IsChecked = false;
            }
            UpdateLabelTitle();
        }

        /// <summary>
        /// Create filter commands.
        /// </summary>
        /// <param name="filterGroups">a collection of filter command creation infos.</param>
        internal void SetContextMenuItems(IEnumerable<IEnumerable<ComponentFilterCommandCreationInfo>> filterGroups)
        {
            // Both collections are cleared first, so a repeat call replaces the menu rather than
            // appending to it.
            _filterMap.Clear();
            _contextMenuItems.Clear();
            var clearOptionsMenuItem = new PopupMenuItem(true) {Command = CreateClearFilterOptionsCommand()};
            _contextMenuItems.Add(clearOptionsMenuItem);
            
            foreach (var filters in filterGroups)
            {
                // A separator precedes every group, including the first one. For example, groups
                // [[A,B],[C]] give Clear, separator, A, B, separator, C.
                _contextMenuItems.Add(new NISeparator());
                foreach (var filter in filters)
                {
                    var command = CreateFilterCommand(filter);
                    var checkBox = new ShellCheckBox {Command = command, IsChecked = false};
                    _contextMenuItems.Add(checkBox);
                    _filterMap[checkBox] = filter.FilterMethod;
                }
            }
        }

        /// <summary>
        /// Create filter description from selected filters.
        /// </summary>
        /// <returns>Filter description created.</returns>
        internal FilterDescription CreateFilterDescription()
        {
            // The checked methods are captured at this moment. Later toggles need a new
            // description to take effect.
            var filters = new List<ComponentFilterMethod>();
            foreach (var pair in _filterMap)
            {
                if (pair.Key.IsChecked == true)
                {
                    filters.Add(pair.Value);
                }
            }

            // Namespace rows always pass. Any other row passes if at least one checked method
            // accepts it, so the checked filters are ORed. With nothing checked the list is empty,
            // Any is false, and only namespace rows pass.
            return new FilterDescription(row => ((ComponentItemRowContent)row).IsNamespaceRow ||
                                                filters.Any(method  => method.Invoke((ComponentItemRowContent)row)),
                                                null);
        }

        private void NotifyPropertyChanged([CallerMemberName] String name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private ShellCommandInstance CreateFilterCommand(ComponentFilterCommandCreationInfo filter)
        {
            var relayCommand = new ShellRelayCommand(HandleApplyFilterOption)
            {
                UIType = "checkBox",
                LabelTitle = filter.CommandLabelTitle,
                UniqueId = BuildCommandUniqueId(filter.CommandId)
            };
            // Passing this as the command parameter is what lets the static handlers cast
            // parameter.Parameter back to this view model.
            return new ShellCommandInstance(relayCommand, this);
        }

        private static void HandleApplyFilterOption(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var checkedParam = parameter as CheckableCommandParameter;
            if (checkedParam == null) { return; }
            var viewModel = parameter.Parameter as ComponentFilterDropDownButtonViewModel;
            if (viewModel == null) { return; }
            // The associated visual is assumed to be the ShellCheckBox created in
            // SetContextMenuItems.
            var checkBox = (ShellCheckBox)parameter.AssociatedVisual;            
            // The box is synced to the parameter's checked state before the label recount, because
            // UpdateLabelTitle counts the boxes' IsChecked values.
            if (checkBox.IsChecked != checkedParam.IsChecked)
            {
                checkBox.IsChecked = checkedParam.IsChecked;
            }
            viewModel.UpdateLabelTitle();
            viewModel.ApplyFilter();
        }

        private ShellCommandInstance CreateClearFilterOptionsCommand()
        {
            var relayCommand = new ShellRelayCommand(HandleClearFilterOptions, CanClearFilterOptions)
            {
                LabelTitle = Resources.LocalizedStrings.ComponentSctToolBar_ClearFilter,
                UniqueId = BuildCommandUniqueId(ClearCommandId),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentDocument),
                                                                   "Resources/ClearAllFilterOptions_16x16.png"),
            };

            return new ShellCommandInstance(relayCommand, this);
        }

        private static void HandleClearFilterOptions(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = parameter.Parameter as ComponentFilterDropDownButtonViewModel;
            if (viewModel == null) { return; }
            // Reset unchecks everything and restores the label, and ApplyFilter then re-runs
            // filtering with no filters checked.
            viewModel.Reset();            
            viewModel.ApplyFilter();
        }

        private static bool CanClearFilterOptions(ICommandParameter parameter,
            NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = parameter.Parameter as ComponentFilterDropDownButtonViewModel;
            return viewModel != null && viewModel.IsClearFilterOptionsEnabled;
        }

        private string BuildCommandUniqueId(string commandId)
        {
            // The Category enum's name is embedded, so each category's commands get separate ids:
            // the prefix, then the category, "_", and the id.
            return ComponentCommands.ComponentEditorUniqueIdPrefix + Category + "_" + commandId; 
        }

        private void UpdateLabelTitle()
        {
            // For example, with label "Type" and two boxes checked, the label becomes the
            // localized format filled with "Type" and 2. With zero boxes checked, it is just
            // "Type".
            var checkedCount = _filterMap.Count(item => ((ToggleButton)item.Key).IsChecked == true);
            var formattedLabel = string.Format(CultureInfo.CurrentCulture,
                Resources.LocalizedStrings.ComponentSctToolBar_FilterButtonLabelFormat, _label, checkedCount);
            LabelTitle = checkedCount == 0 ? _label : formattedLabel;
        }

        private void ApplyFilter()
        {
            // Delegates to the component view model, which re-runs filtering for its rows.
            _componentViewModel.Filter();
        }
    }
}
