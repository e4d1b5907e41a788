/*
 * Shows a single-selection class picker whose tree can be narrowed to project classes, add-on
 * classes or both, starting with project classes only. One FilterMode field holds the current
 * choice. ItemFilter turns it into a predicate on each item's ClassSite, and every real change
 * made through DialogFilterMode calls RefreshItems. There are two checkable menu items, one per
 * site, and each toggles its site in or out of the mode. Their check marks are recomputed from the
 * mode when the menu is built and whenever the command's can-execute query runs. The tree view's
 * filter button resets the mode to None, which the predicate treats like All.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines a type class selection dialog box.
    /// </summary>
    internal sealed class BaseClassSelectionDialog : ClassSelectionDialog
    {
        /// <summary>
        /// The filter mode that should be applied to the filtered tree view.
        /// </summary>
        internal enum FilterMode
        {
            /// <summary>
            /// No filter mode
            /// </summary>
            None,

            /// <summary>
            /// Displaying project classes only.
            /// </summary>
            ProjectOnly,

            /// <summary>
            /// Displaying add-on classes only.
            /// </summary>
            AddonOnly,

            /// <summary>
            /// Displaying both add-on and project classes.
            /// </summary>
            All
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseClassSelectionDialog"/> class.
        /// </summary>
        public BaseClassSelectionDialog(NationalInstruments.MocCommon.SourceModel.ClassHierarchyTree classHierarchyTree, string dialogTitle, string confirmButtonLabel) : base(classHierarchyTree, dialogTitle, confirmButtonLabel)
        {
            DialogSelectionMode = ClassSelectionDialog.SelectionMode.Single;
            // Creates the two menu commands and the filter-button command that the
            // FilteredTreeView setter later hands to the tree view.
            InitializeCommands();
        }

        private ICommandEx _showAddonClassesCommand;
        private ICommandEx _showProjectClassesCommand;
        /// <summary>
        /// The default is ProjectOnly, so a new dialog shows only project classes, and only the
        /// project menu item starts checked.
        /// </summary>
        private FilterMode _filterMode = FilterMode.ProjectOnly;

        private System.Windows.Input.ICommand _filterButtonCommand;

        /// <summary>
        /// Gets or sets the filtered tree view.
        /// </summary>
        public override NationalInstruments.Controls.Shell.FilteredTreeView FilteredTreeView
        {
            get { return base.FilteredTreeView; }

            // Every assigned tree view gets the filter button command and a newly built menu whose
            // check marks reflect the mode at that moment. These commands come from
            // InitializeCommands, so they are still null if it has not run yet.
            protected set
            {
                base.FilteredTreeView = value;
                this.FilteredTreeView.FilterButtonCommand = this._filterButtonCommand;
                this.FilteredTreeView.FilterMenuItems = GetFilterMenuItems();
            }
        }

        /// <summary>
        /// Gets or sets the filter mode.
        /// </summary>
        public FilterMode DialogFilterMode
        {
            get
            {
                return _filterMode;
            }
            set
            {
                // Setting the same mode again does nothing, so RefreshItems runs only on an actual
                // change.
                if (_filterMode != value)
                {
                    _filterMode = value;
                    RefreshItems();
                }
            }
        }

        /// <summary>
        /// Gets the item filter predicate.
        /// </summary>
        protected override Func<ClassHierarchyFilteredTreeViewItem, bool> ItemFilter
        {
            get
            {
                // None and All both fall through to the accept-everything predicate, so after the
                // filter button sets None every class is shown, just as with All.
                if (DialogFilterMode == FilterMode.ProjectOnly)
                    return item => item.ClassSite == SourceModel.ClassSite.Project;
                else if (DialogFilterMode == FilterMode.AddonOnly)
                    return item => item.ClassSite == SourceModel.ClassSite.Addon;
                else
                    return _ => true;
            }
        }

        /// <summary>
        /// Gets the TreeView Filter Menu items.
        /// </summary>
        private IReadOnlyList<PopupMenuItem> GetFilterMenuItems()
        {
            // The cast assumes the item's CommandParameter is a CheckableCommandParameter. The
            // add-on item is checked for AddonOnly and All.
            var showAddonClassesMenuItem = new PopupMenuItem(false) { Command = _showAddonClassesCommand };
            ((CheckableCommandParameter)showAddonClassesMenuItem.CommandParameter).IsChecked = _filterMode == FilterMode.AddonOnly || _filterMode == FilterMode.All;

            var showProjectClassesMenuItem = new PopupMenuItem(false) { Command = _showProjectClassesCommand };
            ((CheckableCommandParameter)showProjectClassesMenuItem.CommandParameter).IsChecked = _filterMode == FilterMode.ProjectOnly || _filterMode == FilterMode.All;

            return new List<PopupMenuItem>() { showAddonClassesMenuItem, showProjectClassesMenuItem };
        }

        private void InitializeCommands()
        {
            _showAddonClassesCommand = new ShellRelayCommand(ShowOrHideAddonClassesBasedOnSelection, CanToggleShowAddonClasses)
            {
                UniqueId = "NI.BaseClassSelectionDialogFilterCommands.ShowAddonClasses",
                LabelTitle = Resources.LocalizedStrings.BaseClassSelectionDialog_ShowAddonClassesLabelTitle
            };
            _showProjectClassesCommand = new ShellRelayCommand(ShowOrHideProjectClassesBasedOnSelection, CanToggleShowProjectClasses)
            {
                UniqueId = "NI.BaseClassSelectionDialogFilterCommands.ShowProjectClasses",
                LabelTitle = Resources.LocalizedStrings.BaseClassSelectionDialog_ShowMyProjectClassesLabelTitle
            };
            // The button ignores its argument and always sets the mode to None, which takes both
            // sites out of the mode.
            _filterButtonCommand = new RelayCommand((buttonObject) => DialogFilterMode = FilterMode.None);
        }

        private void ShowOrHideAddonClassesBasedOnSelection(ICommandParameter parameter, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            if (((CheckableCommandParameter)parameter).IsChecked == true)
            {
                // Checking add-on turns None into AddonOnly and any other mode into All.
                // Unchecking turns AddonOnly into None and any other mode into ProjectOnly. For
                // example, All with add-on unchecked becomes ProjectOnly.
                DialogFilterMode = DialogFilterMode == FilterMode.None ? FilterMode.AddonOnly : FilterMode.All;
            }
            else
            {
                DialogFilterMode = DialogFilterMode == FilterMode.AddonOnly ? FilterMode.None : FilterMode.ProjectOnly;
            }
        }

        /// <summary>
        /// Besides always allowing the command, this syncs the menu item's check mark with the
        /// current mode each time the query runs. The mark therefore follows changes made
        /// elsewhere, such as by the filter button.
        /// </summary>
        private bool CanToggleShowAddonClasses(ICommandParameter parameter, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            ((CheckableCommandParameter)parameter).IsChecked = _filterMode == FilterMode.AddonOnly || _filterMode == FilterMode.All;
            return true;
        }

        private void ShowOrHideProjectClassesBasedOnSelection(ICommandParameter parameter, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            if (((CheckableCommandParameter)parameter).IsChecked == true)
            {
                // This mirrors the add-on handler. Checking turns None into ProjectOnly and any
                // other mode into All. Unchecking turns ProjectOnly into None and any other mode
                // into AddonOnly, so All becomes AddonOnly.
                DialogFilterMode = DialogFilterMode == FilterMode.None ? FilterMode.ProjectOnly : FilterMode.All;
            }
            else
            {
                DialogFilterMode = DialogFilterMode == FilterMode.ProjectOnly ? FilterMode.None : FilterMode.AddonOnly;
            }
        }

        /// <summary>
        /// Applies the same check-mark sync as CanToggleShowAddonClasses, here for ProjectOnly and
        /// All, and never disables the item.
        /// </summary>
        private bool CanToggleShowProjectClasses(ICommandParameter parameter, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            ((CheckableCommandParameter)parameter).IsChecked = _filterMode == FilterMode.ProjectOnly || _filterMode == FilterMode.All;
            return true;
        }
    }
}
