/*
 * Backs one filter drop-down of the component editor. Its context menu holds a clear item followed
 * by separator-led groups of check boxes, each mapped to a filter predicate, and the checked ones
 * become a row FilterDescription. SetContextMenuItems builds the map and menu from scratch, so
 * nothing is filterable until it has been called. The static command handlers get back to this
 * instance through parameter.Parameter, update check state and the label, then call Filter on the
 * shared ComponentViewModel. LabelTitle is the plain label when nothing is checked and otherwise a
 * formatted label carrying the checked count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ComponentCommands = NationalInstruments.ComponentEditor.Design.ComponentCommands; // the component editor's commands, not the WPF ones of System.Windows.Input
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
    internal sealed class ComponentFilterDropDownButtonViewModel : INotifyPropertyChanged
    {
        private const string ClearCommandId = "Clear";

        /// <summary>
        /// The check boxes hold the checked state, so this map is what the label count, the clear
        /// item's enabled state and the built filter all read.
        /// </summary>
        private readonly Dictionary<ShellCheckBox, ComponentFilterMethod> _filterMap = new Dictionary<ShellCheckBox, ComponentFilterMethod>();
        private readonly List<ICommandSourceEx> _contextMenuItems = new List<ICommandSourceEx>();
        private readonly ComponentViewModel _componentViewModel;
        private readonly string _label;
        private string _labelTitle;

        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerable<ICommandSourceEx> ContextMenuItems => _contextMenuItems;

        public ComponentFilterCategory Category { get; private set; }

        /// <summary>
        /// IsChecked is nullable, so only an explicit true counts; CanClearFilterOptions uses this,
        /// so the clear item is enabled only while at least one box is checked.
        /// </summary>
        public bool IsClearFilterOptionsEnabled => _filterMap.Any((KeyValuePair<ShellCheckBox, ComponentFilterMethod> item) => item.Key.IsChecked == true);

        public string LabelTitle
        {
            get => _labelTitle;

            set
            {
                // Returning on an equal value keeps PropertyChanged from firing when the text has
                // not changed.
                if (_labelTitle == value)
                {
                    return;
                }

                _labelTitle = value;
                NotifyPropertyChanged(nameof(LabelTitle));
            }
        }

        public ComponentFilterDropDownButtonViewModel(
            ComponentFilterCategory category,
            ComponentViewModel componentViewModel,
            string label)
        {
            Verifier.VerifyArgumentIsNotNull(componentViewModel, nameof(componentViewModel));

            Category = category;
            _componentViewModel = componentViewModel;
            _label = label;

            UpdateLabelTitle();
        }

        internal void Reset()
        {
            foreach (var checkBoxAndFilter in _filterMap)
            {
                var checkBox = checkBoxAndFilter.Key;
                // The parameter and the visual are both unchecked because HandleApplyFilterOption
                // copies the parameter's state onto the box; resetting only the box would let the
                // two disagree.
                CheckableCommandParameter.SetChecked(checkBox.CommandParameter, false);
                checkBox.IsChecked = false;
            }

            UpdateLabelTitle();
        }

        internal void SetContextMenuItems(IEnumerable<IEnumerable<ComponentFilterCommandCreationInfo>> filterGroups)
        {
            // Clearing first makes repeated calls replace the menu rather than append, and drops
            // every old check box, so all previous selections become inactive.
            _filterMap.Clear();
            _contextMenuItems.Clear();

            var clearFilterOptionsMenuItem = new PopupMenuItem(true);
            clearFilterOptionsMenuItem.Command = CreateClearFilterOptionsCommand();
            _contextMenuItems.Add(clearFilterOptionsMenuItem);

            foreach (var group in filterGroups)
            {
                // A separator precedes every group, the first included, so the clear item is
                // always set apart; an empty group still adds its separator.
                _contextMenuItems.Add(new NISeparator());

                foreach (var filter in group)
                {
                    var command = CreateFilterCommand(filter);
                    var checkBox = new ShellCheckBox { Command = command, IsChecked = false };

                    _contextMenuItems.Add(checkBox);
                    // Every check box is new, so each gets its own entry and no filter overwrites
                    // another.
                    _filterMap[checkBox] = filter.FilterMethod;
                }
            }
        }

        internal FilterDescription CreateFilterDescription()
        {
            var filters = new List<ComponentFilterMethod>();

            foreach (var filter in _filterMap)
            {
                if (filter.Key.IsChecked == true)
                {
                    filters.Add(filter.Value);
                }
            }

            // Namespace rows always pass; any other row passes if at least one checked method
            // accepts it, so checks within a category combine as OR. With nothing checked the list
            // is empty, Any is false, and only namespace rows pass. The list is a snapshot taken
            // now, so later check changes need a new description, and a row that is not
            // ComponentItemRowContent throws on the cast.
            return new FilterDescription(
                (object row) => ((ComponentItemRowContent)row).IsNamespaceRow || filters.Any((ComponentFilterMethod method) => method((ComponentItemRowContent)row)),
                null);
        }

        private void NotifyPropertyChanged([CallerMemberName]string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private ShellCommandInstance CreateFilterCommand(ComponentFilterCommandCreationInfo filter)
        {
            var command = new ShellRelayCommand(HandleApplyFilterOption)
            {
                UIType = "checkBox",
                LabelTitle = filter.CommandLabelTitle,
                UniqueId = BuildCommandUniqueId(filter.CommandId),
            };

            // Pairing the command with this is what lets the static handlers recover the view
            // model from parameter.Parameter.
            return new ShellCommandInstance(command, this);
        }

        private static void HandleApplyFilterOption(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Only checkable parameters carry a check state, so any other kind is ignored.
            var commandParameter = parameter as CheckableCommandParameter;
            if (commandParameter == null)
            {
                return;
            }

            var filterViewModel = parameter.Parameter as ComponentFilterDropDownButtonViewModel;
            if (filterViewModel == null)
            {
                return;
            }

            // The associated visual is cast directly, so it must be a ShellCheckBox; the box is
            // only written when it differs from the parameter's state.
            var checkBox = (ShellCheckBox) parameter.AssociatedVisual;
            if (checkBox.IsChecked != commandParameter.IsChecked)
            {
                checkBox.IsChecked = commandParameter.IsChecked;
            }

            // The label is refreshed before refiltering so its count matches the filter being
            // applied.
            filterViewModel.UpdateLabelTitle();
            filterViewModel.ApplyFilter();
        }

        private ShellCommandInstance CreateClearFilterOptionsCommand()
        {
            var command = new ShellRelayCommand(HandleClearFilterOptions, CanClearFilterOptions)
            {
                LabelTitle = LocalizedStrings.ComponentSctToolBar_ClearFilter,
                UniqueId = BuildCommandUniqueId(ClearCommandId),
                SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(
                    typeof(ComponentDocument),
                    "Resources/ClearAllFilterOptions_16x16.png")
            };

            return new ShellCommandInstance(command, this);
        }

        private static void HandleClearFilterOptions(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var filterDropDownButtonViewModel = parameter.Parameter as ComponentFilterDropDownButtonViewModel;
            if (filterDropDownButtonViewModel == null)
            {
                return;
            }

            filterDropDownButtonViewModel.Reset();
            // Reset alone only clears checks and the label; the explicit refilter makes the table
            // reflect the cleared state.
            filterDropDownButtonViewModel.ApplyFilter();
        }

        private static bool CanClearFilterOptions(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var filterDropDownButtonViewModel = parameter.Parameter as ComponentFilterDropDownButtonViewModel;
            return filterDropDownButtonViewModel != null && filterDropDownButtonViewModel.IsClearFilterOptionsEnabled;
        }

        private string BuildCommandUniqueId(string commandId)
        {
            // For example, the clear command gets the prefix, then the category name, then
            // "_Clear", so ids of drop-downs for different categories never collide.
            return ComponentCommands.ComponentEditorUniqueIdPrefix + Category.ToString() + "_" + commandId;
        }

        private void UpdateLabelTitle()
        {
            // For example, with label "Type" and two boxes checked the format string receives
            // "Type" and 2; with none checked the plain "Type" is shown instead.
            int numFilters = _filterMap.Count(item => item.Key.IsChecked == true);
            string labelTitle = string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.ComponentSctToolBar_FilterButtonLabelFormat,
                _label,
                numFilters);

            LabelTitle = numFilters == 0 ? _label : labelTitle;
        }

        private void ApplyFilter()
        {
            // Refiltering is left to the shared ComponentViewModel.
            _componentViewModel.Filter();
        }
    }
}
