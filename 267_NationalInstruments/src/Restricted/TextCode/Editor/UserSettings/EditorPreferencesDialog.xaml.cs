using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings
{
    /// <summary>
    /// Class that provides access to the programmer tab in the preferences dialog.
    /// </summary>
    [ExportUserPreferences(Weight = 0.45)]
    public class EditorPreferencesPageProvider : UserPreferencesProvider
    {
        /// <summary>
        /// Tab name to be shown in the Preferences dialog box
        /// </summary>
        public static readonly string TabName = LocalizedStrings.TextEditorPreferencesPage_TabName;

        public override string PreferencesPageName { get { return TabName; } }

        public override IUserPreferencesPage CreatePage()
        {
            // Created through the host so MEF fills the imports and calls OnImportsSatisfied
            // before the page is shown.
            return Host.CreateInstance<EditorPreferencesDialog>();
        }
    }

    /// <summary>
    /// Dialog for the editor preferences
    /// </summary>
    public sealed partial class EditorPreferencesDialog : UserControl, IUserPreferencesPage, IPartImportsSatisfiedNotification
    {
        // View model for all the editor user settings.
        EditorUserSettingsViewModel _viewModel;

        /// <summary>
        /// Maps each plug-in pane name to its content, sorted by TreeViewItemComparer; names must
        /// be unique.
        /// </summary>
        private SortedList<string, object> _list;

        /// <summary>
        /// Names that the comparer places ahead of all other panes, in this array's order.
        /// </summary>
        internal static string[] FrameworkPages = { LocalizationHelpers.NotLocalized("Fonts & Colors"), LocalizationHelpers.NotLocalized("Arithmetic") };

        /// <summary>
        /// Collection of pages that are contributed by other plug-ins.
        /// This is declared as many because multiple plug-ins can contribute to this preferences page.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<ITextCodePreferencesTreeViewItem, ITextCodePreferencesTreeViewItemInfo>> TreeViewItems { get; set; }

        /// <summary>
        /// Orders framework pages first, then the rest alphabetically by current culture, ignoring
        /// case.
        /// </summary>
        class TreeViewItemComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {

                // Equal names must compare as 0 before the framework check, or a framework name
                // would compare below itself.
                if (x.Equals(y))
                {
                    return 0;
                }
                // Framework sorted items go on the top.
                foreach (string name in FrameworkPages)
                {
                    if (name.Equals(x))
                    {
                        return -1;
                    }
                    if (name.Equals(y))
                    {
                        return 1;
                    }
                }
               
                return string.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);

            }
        }

        /// <summary>
        /// Constructs and initializes the <see cref="EditorPreferencesDialog"/> type.
        /// </summary>
        public EditorPreferencesDialog()
        { }

        #region IUserPreferencesPage Members

        /// <summary>
        /// Initializes the preferences dialog after MEF has initialized all of the required input properties.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The view model is set as DataContext before InitializeComponent so bindings resolve
            // against it when the XAML loads.
            _viewModel = new EditorUserSettingsViewModel(Manager);
            DataContext = _viewModel;
            InitializeComponent();
            // Imports are copied into the sorted list first so the tree is filled in display
            // order.
            _list = new SortedList<string, object>(new TreeViewItemComparer());
            foreach (var item in TreeViewItems)
            {
                // Add throws on a duplicate name, so two plug-ins sharing one pane name stop the
                // page from initializing.
                _list.Add(item.Metadata.Name, item.Value.PreferencesContent);
            }
            foreach (var kvp in _list)
            {
                // The first item added gets selected, which puts its content on screen.
                AddTreeViewItem(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Manager for the editor user settings.
        /// </summary>
        [Import]
        public EditorUserSettingsManager Manager { get; set; }

        public PlatformVisual Visual
        {
            get { return this; }
        }

        [ImportMany]
        public IEnumerable<ITextCodePreferencePageName> PageNamed { get; set; }

        /// <summary>
        /// Cancels uncommitted changes that were specified in this preferences page.
        /// </summary>
        public void CancelChanges()
        {
            // The view model and every plug-in pane receive the same call, so cancel, commit and
            // reset all reach each pane.
            _viewModel.CancelOptionsUpdates();
            foreach (var item in TreeViewItems)
            {
                item.Value.Cancel();
            }
        }

        /// <summary>
        /// Commits changes made in this preferences page.
        /// Flags returned indicate whether text editor needs to be reloaded because of this change.
        /// </summary>
        public UserPreferencesChangeResults CommitChanges()
        {
            _viewModel.CommitOptionsUpdates();
            var returnValue = UserPreferencesChangeResults.None;
            foreach (var item in TreeViewItems)
            {
                // Flags from every pane are ORed together, so one pane that needs a reload is
                // enough for the whole page.
                returnValue |= item.Value.Commit();
            }
            return returnValue;
        }

        /// <summary>
        /// Resets to default settings.
        /// </summary>
        public void NotifyResetDefaults()
        {
            _viewModel.ResetToDefault();
            foreach (var item in TreeViewItems)
            {
                item.Value.ResetToDefault();
            }
        }

        #endregion

        void AddTreeViewItem(string name, object content)
        {
            // Create a new Item 
            TreeViewItem newItem = new TreeViewItem();
            newItem.Header = name; // Assigning the name.
            newItem.Selected += TreeViewItem_Selected;
            TreeView.Items.Add(newItem);
            //Default to the first item in the preferences.
            if (TreeView.Items.Count == 1)
            {
                newItem.IsSelected = true;
            }
        }

        void TreeViewItem_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem selectedItem = sender as TreeViewItem;
            // Headers are always strings taken from _list keys, so the lookup matches.
            if (_list.ContainsKey(selectedItem.Header as string))
            {
                var selected = _list[selectedItem.Header as string];
                _content.Content = selected;
            }


        }
    }
}
