using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A dialog used to filter classes by their <see cref="QualifiedName"/>s.
    /// </summary>
    internal class ClassSelectionDialog
    {
        private readonly ClassHierarchyTree _classHierarchyTree;
        private readonly string _dialogTitle;
        private readonly string _confirmButtonLabel;

        /// <summary>
        /// Gets or sets the <see cref="NationalInstruments.Controls.Shell.FilteredTreeView"/> viewed in the class selection dialog.
        /// </summary>
        public virtual FilteredTreeView FilteredTreeView { get; protected set; }

        /// <summary>
        /// Gets or sets the value used to determine whether one or several items can be selected in the dialog.
        /// </summary>
        public SelectionMode DialogSelectionMode { get; set; }

        /// <summary>
        /// The filter for input classes to determine whether the class is selectable in the dialog.
        /// </summary>
        protected virtual Func<ClassHierarchyFilteredTreeViewItem, bool> ItemFilter => _ => true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassSelectionDialog"/> class.
        /// </summary>
        /// <param name="classHierarchyTree">The Class Hierarchy object that represents the class tree. Cannot be null.</param>
        /// <param name="dialogTitle">The string that will be displayed in ClassSelctionDialog's title.</param>
        /// <param name="confirmButtonLabel">The string that will be displayed in ClassSelctionDialog's confirmation button.</param>
        public ClassSelectionDialog(ClassHierarchyTree classHierarchyTree, string dialogTitle, string confirmButtonLabel)
        {
            _classHierarchyTree = classHierarchyTree;
            _dialogTitle = dialogTitle;
            _confirmButtonLabel = confirmButtonLabel;
        }

        /// <summary>
        /// Shows a modal class selection dialog and returns the <see cref="QualifiedName"/>s of the selected classes.
        /// Returns an empty <see cref="IEnumerable{T}"/> if the user cancels.
        /// </summary>
        /// <param name="site">The site where the dialog will be displayed.</param>
        /// <returns>The <see cref="QualifiedName"/>s of the selected classes.</returns>
        public IEnumerable<QualifiedName> Show(DocumentEditSite site)
        {
            ICompositionHost host = site?.Host;
            var window = CreateClassSelectionWindow();
            // The handler is attached only while the modal window is open, so the tree can refresh
            // as the class list finishes loading and no handler outlives the dialog.
            _classHierarchyTree.PropertyChanged += ClassHierarchyTree_PropertyChanged;
            window.ShowModal(site?.RootVisual, host: host);
            _classHierarchyTree.PropertyChanged -= ClassHierarchyTree_PropertyChanged;

            // DialogResult is a nullable bool; closing the window any way other than confirming
            // leaves it false or null, and both count as a cancel.
            if (window.DialogResult is not true)
            {
                return Enumerable.Empty<QualifiedName>();
            }

            // Only the selected items of the class item type are returned; the query is deferred,
            // so it reads the tree view's selection when it is enumerated.
            return window.FilteredTreeView.SelectedItems.OfType<ClassHierarchyFilteredTreeViewItem>().Select(treeItem => treeItem.ClassName);
        }

        /// <summary>
        /// Converts a <see cref="ClassHierarchyTree"/> object to a <see cref="ClassHierarchyFilteredTreeViewItem"/> object with those same tree properties.
        /// </summary>
        /// <param name="classHierarchyTree">The hierarchy object that represents the class tree.</param>
        /// <returns>The <see cref="ClassHierarchyFilteredTreeViewItem"/> object that has the same tree properties of the input parameter.</returns>
        public static ClassHierarchyFilteredTreeViewItem ConstructFilteredTreeHierarchy(ClassHierarchyTree classHierarchyTree)
        {
            return ConstructFilteredTreeHierarchy(classHierarchyTree, _ => true);
        }

        internal void RefreshItems()
        {
            if (FilteredTreeView is null)
            {
                return;
            }
            var newHierarchy = ConstructFilteredTreeHierarchy(_classHierarchyTree, ItemFilter);
            // The tree view's items source always holds exactly one root item, set either by the
            // window or by a refresh.
            var oldHierarchy = FilteredTreeView.ItemsSource.Cast<ClassHierarchyFilteredTreeViewItem>().First();
            // The tree is only rebuilt when its shape or names change, so unrelated root node
            // notifications keep the user's expansion and selection.
            if (!AreTreesEqual(newHierarchy, oldHierarchy))
            {
                ResetFilteredTreeViewDataAndExpandToSelections(newHierarchy);
            }
        }

        private void ClassHierarchyTree_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a replaced root node changes the tree; other property changes, such as
            // Initialized, are left to the window's binding.
            if (e.PropertyName == nameof(ClassHierarchyTree.RootNode))
            {
                RefreshItems();
            }
        }

        private void ResetFilteredTreeViewDataAndExpandToSelections(ClassHierarchyFilteredTreeViewItem rootItem)
        {
            // Selected names are captured before the items source is replaced, because the new
            // tree holds new item objects and the old selection would no longer match.
            var selectedItemNames = FilteredTreeView.SelectedItems.Cast<ClassHierarchyFilteredTreeViewItem>().Select(selectedItem => selectedItem.ClassName).ToArray();

            // Hides expansion states when refreshing the FilteredTreeView items.
            // Hiding expansion states provides a clear indication of when a refresh has occurred, and the user may
            // need to reset their selection within the tree to ensure that they have the correct class selections.

            FilteredTreeView.ItemsSource = rootItem.ToEnumerable();
            // Reselection goes by class name, so a class still present after a refresh stays
            // selected even though its item object is new.
            ExpandToExistingSelectionsIfAny(rootItem, selectedItemNames);
        }

        private ClassSelectionWindow CreateClassSelectionWindow()
        {
            var rootItem = ConstructFilteredTreeHierarchy(_classHierarchyTree, ItemFilter);
            // With no initial selection the empty name is looked up, which normally finds no item,
            // and the window then opens with nothing selected.
            var defaultItem = GetDefaultSelectedTreeViewItem(rootItem, _classHierarchyTree.InitialSelection?.ClassName ?? QualifiedName.Empty);
            var classSelectionWindow = CreateClassSelectionWindowWithFilteredTreeData(rootItem, defaultItem);
            // Kept so that later refreshes can reach the window's tree view after the window has
            // been created.
            FilteredTreeView = classSelectionWindow.FilteredTreeView;
            return classSelectionWindow;
        }

        private void ExpandToExistingSelectionsIfAny(ClassHierarchyFilteredTreeViewItem rootItem, QualifiedName[] currentSelections)
        {
            var itemsToSelect = GetTreeViewItemsToSelect(rootItem, currentSelections);

            // Although FilteredTreeView naively expands to selected items when hierarchy changes,
            // The root node is never selected, so that doesn't expand by default.
            FilteredTreeView.SelectedItems = itemsToSelect.Any() ? new List<ClassHierarchyFilteredTreeViewItem>(itemsToSelect) : new List<ClassHierarchyFilteredTreeViewItem> { GetDefaultSelectedTreeViewItem(rootItem, _classHierarchyTree.InitialSelection?.ClassName ?? QualifiedName.Empty) ?? rootItem };

            // However, we expand to selected items after updating the selection,
            // so we will expand anything in the path of /selected/ items.
            FilteredTreeView.ExpandToSelectedItems();
        }

        private ClassSelectionWindow CreateClassSelectionWindowWithFilteredTreeData(ClassHierarchyFilteredTreeViewItem rootItem, ClassHierarchyFilteredTreeViewItem selectedItem)
        {
            // The constructor that takes a selected item throws on null, so it is only used when a
            // default item was found.
            var classSelectionWindow = selectedItem is null ? new ClassSelectionWindow(rootItem, _dialogTitle, _confirmButtonLabel) : new ClassSelectionWindow(rootItem, selectedItem, _dialogTitle, _confirmButtonLabel);
            classSelectionWindow.ClassHierarchyTree = _classHierarchyTree;
            classSelectionWindow.ShowInTaskbar = false;
            // Owning the window by the main window keeps the dialog above the application while it
            // is modal.
            classSelectionWindow.Owner = Application.Current.MainWindow;
            // Single maps to zero-or-one, so the user can still clear the selection; confirming is
            // then disabled by the window's command.
            classSelectionWindow.FilteredTreeView.SelectionMode = DialogSelectionMode == SelectionMode.Multiple ? FilteredTreeView.FilteredTreeViewSelectionMode.ZeroOrMore : FilteredTreeView.FilteredTreeViewSelectionMode.ZeroOrOne;
            return classSelectionWindow;
        }

        private static ClassHierarchyFilteredTreeViewItem GetDefaultSelectedTreeViewItem(ClassHierarchyFilteredTreeViewItem rootItem, QualifiedName defaultItemName)
        {
            return GetTreeViewItemsToSelect(rootItem, defaultItemName).FirstOrDefault();
        }

        /// <summary>
        /// The comparison is by class name and child order only; it relies on both trees being
        /// sorted the same way, so a reorder alone counts as a change.
        /// </summary>
        private static bool AreTreesEqual(ClassHierarchyFilteredTreeViewItem newRootItem, ClassHierarchyFilteredTreeViewItem oldRootItem)
        {
            if (newRootItem.ClassName != oldRootItem.ClassName
                || newRootItem.ChildItems.Count != oldRootItem.ChildItems.Count)
            {
                return false;
            }

            for (var i = 0; i < newRootItem.ChildItems.Count; ++i)
            {
                var newChild = (ClassHierarchyFilteredTreeViewItem)newRootItem.ChildItems[i];
                var oldChild = (ClassHierarchyFilteredTreeViewItem)oldRootItem.ChildItems[i];
                if (!AreTreesEqual(newChild, oldChild))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Converts a <see cref="ClassHierarchyTree"/> object to a <see cref="ClassHierarchyFilteredTreeViewItem"/> object,
        /// including data filtering which removes redundant data.
        /// </summary>
        /// <param name="classHierarchyTree">The hierarchy object that represents the class tree of classes.</param>
        /// <param name="canShowInFilterTree">Determines if the input item can be shown in a dialog.</param>
        /// <returns>The <see cref="ClassHierarchyFilteredTreeViewItem"/> object that has the same tree properties of the input parameter.</returns>
        private static ClassHierarchyFilteredTreeViewItem ConstructFilteredTreeHierarchy(ClassHierarchyTree classHierarchyTree, Func<ClassHierarchyFilteredTreeViewItem, bool> canShowInFilterTree)
        {
            var data = MakeItemRecursingIntoChildren(classHierarchyTree.RootNode, canShowInFilterTree);
            // The root is wrapped in a one-item list so the same recursive sort runs on it and
            // reaches every level below.
            SortFilteredTreeViewItemsRecursively(new List<ClassHierarchyFilteredTreeViewItem> { data });
            return data;
        }

        /// <summary>
        /// Determines the <see cref="ClassHierarchyFilteredTreeViewItem"/>(s) to select in the FilteredTreeView based on a set of QualifiedClassNames.
        /// </summary>
        /// <param name="rootItem">The root node of the FilteredTreeView.</param>
        /// <param name="selectedClassNames">The qualified names of the classes to select.</param>
        /// <returns>An enumerable of items to select in the FilteredTreeView</returns>
        private static IEnumerable<ClassHierarchyFilteredTreeViewItem> GetTreeViewItemsToSelect(ClassHierarchyFilteredTreeViewItem rootItem, params QualifiedName[] selectedClassNames)
        {
            // Breadth-first order makes FirstOrDefault in the default lookup return the shallowest
            // match when a name occurs more than once.
            return rootItem.GetSelfAndDescendantItemsBreadthFirst().Where(item => selectedClassNames.Contains(item.ClassName));
        }

        /// <summary>
        /// The item is always built, even when it will be dropped, because whether a parent is kept
        /// depends on the children that survive below it.
        /// </summary>
        private static ClassHierarchyFilteredTreeViewItem MakeItemRecursingIntoChildren(ClassHierarchyNode node, Func<ClassHierarchyFilteredTreeViewItem, bool> canShowInFilterTree)
        {
            // Add item to treeview IFF it or any of its children can be shown
            var item = new ClassHierarchyFilteredTreeViewItem(node.ClassName, node.ClassSite)
            {
                IsSelectionStateUnchangeable = !node.IsSelectable
            };
            foreach (var childNode in node.Children)
            {
                var childItem = MakeItemRecursingIntoChildren(childNode, canShowInFilterTree);
                // A child is kept if it has any kept descendants, even when the filter rejects it,
                // so filtered-out classes stay visible as parents of pickable ones. The root
                // itself is never filtered.
                if (childItem.ChildItems.Count != 0 || canShowInFilterTree(childItem))
                {
                    item.ChildItems.Add(childItem);
                }
            }
            return item;
        }

        private static void SortFilteredTreeViewItemsRecursively(List<ClassHierarchyFilteredTreeViewItem> classHierarchyViewItems)
        {
            classHierarchyViewItems.Sort(CompareItemsAlphabeticallyByDisplayContentThenByNamespace);
            foreach (var classHierarchyViewItem in classHierarchyViewItems.Where(classItem => classItem.ChildItems.Count > 0))
            {
                // The cast only holds while ChildItems is backed by a List; any other collection
                // type would throw here.
                SortFilteredTreeViewItemsRecursively((List<ClassHierarchyFilteredTreeViewItem>)classHierarchyViewItem.ChildItems);
            }
        }

        private static int CompareItemsAlphabeticallyByDisplayContentThenByNamespace(ClassHierarchyFilteredTreeViewItem firstItem, ClassHierarchyFilteredTreeViewItem secondItem)
        {
            var compared = string.Compare(firstItem.DisplayContent, secondItem.DisplayContent, StringComparison.CurrentCultureIgnoreCase);
            if (compared == 0)
            {
                // Classes with the same display text but in different namespaces get a stable
                // order, e.g. two classes both shown as "Point" are ordered by their namespace
                // names.
                compared = string.Compare(firstItem.NamespaceName, secondItem.NamespaceName, StringComparison.CurrentCultureIgnoreCase);
            }

            return compared;
        }

        /// <summary>
        /// Enum to determine whether one or several items can be selected in the dialog.
        /// </summary>
        public enum SelectionMode
        {
            /// <summary>Single Item.</summary>
            Single,

            /// <summary>Multiple Items.</summary>
            Multiple
        }
    }
}
