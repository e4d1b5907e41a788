using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using static NationalInstruments.Controls.Shell.FilteredTreeView;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Asynchronously displays a Select Friend dialog for some type.
    /// </summary>
    public static class SelectFriendsDialog
    {
        /// <summary>
        /// Displays a dialog for selecting from a set of possible friends
        /// </summary>
        /// <param name="type">The type that will potentially be befriended</param>
        public static async Task<IEnumerable<QualifiedName>> ShowDialogAsync(GTypeDefinition type)
        {
            FilteredTreeViewSelectionWindow window = await ConstructSelectFriendsWindowAsync(type);
            // ShowDialog blocks until the window closes; anything but OK gives an empty result.
            bool? result = window.ShowDialog();
            if (result == true)
            {
                // Only friend items are returned, and both hierarchy and friend items have that
                // type, so selection rules decide what can come back.
                var returnFriends = window.FilteredTreeView.SelectedItems.OfType<FriendFilteredTreeViewItem>();
                if (returnFriends != null && returnFriends.Any())
                {
                    return returnFriends.Select(friend => friend.Name);
                }
            }

            // Callers always get a sequence, never null, including on cancel or an empty
            // selection.
            return Enumerable.Empty<QualifiedName>();
        }

        /// <summary>
        /// Builds the entire filteredTreeViewSelectionWindow.
        /// </summary>
        private static async Task<FilteredTreeViewSelectionWindow> ConstructSelectFriendsWindowAsync(GTypeDefinition typeToGetPotentialFriendsFor)
        {
            // Friend names are fetched before the window is built so the tree is filled when it
            // opens.
            return new FilteredTreeViewSelectionWindow(await FindPossibleFriendsAsync(typeToGetPotentialFriendsFor))
            {
                Title = LocalizedStrings.FriendsListEditor_SelectFriend,
                ShowInTaskbar = false,
                Owner = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window.IsActive),
                Width = 300,
                Height = 400,
                MinWidth = 250,
                MinHeight = 300,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                FilteredTreeView =
                {
                    // Only allow the user to select one friend.
                    SelectionMode = FilteredTreeViewSelectionMode.Single,
                    ItemSelectionMode = FilteredTreeViewItemSelectionMode.Independent,

                    // All friends should be selectable even if they already have a friend selected.
                    OnlyLeavesSelectable = false,

                    // Friends should not have any effect on each other since they are only added on OK button.
                    AllChildrenUnderReadonlyParentAreReadonly = false,
                    OpacityForReadonlyItem = 1,

                    // We want to show search results only since only friends are displayed and there is no need to show unwanted items.
                    SearchResultsDisplayMode = FilteredTreeViewSearchDisplayMode.OnlyResults
                }
            };
        }

        /// <summary>
        /// Create the hierarchy of friends to select from for the given type name.
        /// </summary>
        /// <param name="type">The type name of the definition to get friends for.</param>
        internal static async Task<IEnumerable<FriendFilteredTreeViewItem>> FindPossibleFriendsAsync(GTypeDefinition type)
        {
            return CreateFriendItemHierarchy(await TypeDefinitionHelpers.GetPossibleFriendNamesAsync(type));
        }

        /// <summary>
        /// Parses the collection of strings representing fully qualified type names and puts them into the hierarchical tree.
        /// </summary>
        internal static List<FriendFilteredTreeViewItem> CreateFriendItemHierarchy(IEnumerable<QualifiedName> qualifiedNames)
        {
            // Only top-level segments end up here; deeper items are reached through ChildItems.
            var rootItems = new List<FriendFilteredTreeViewItem>();
            // Maps every created prefix to its item so shared prefixes, such as "Top" for "Top.A"
            // and "Top.B", produce one node.
            var qNameTreeItemMap = new Dictionary<QualifiedName, FriendFilteredTreeViewItem>();

            foreach (QualifiedName qualifiedName in qualifiedNames)
            {
                CreateSelfAndParentFriendItemsForName(rootItems, qNameTreeItemMap, qualifiedName);
            }

            // Sorting waits until all names are added, since later names can add children to
            // existing items.
            SortFilteredTreeViewItems(rootItems);

            return rootItems;
        }

        /// <summary>
        /// Create FriendFilteredTreeViewItems and put them into the rootItem tree structure if they don't exist.
        /// Example: With "Top.SomeLibrary.Type" as a qualifiedName, this function will put 3 items into the tree: "Top", "Top.SomeLibrary", and "Top.SomeLibrary.Type"
        /// </summary>
        /// <param name="rootItems">The root items that are visually displayed</param>
        /// <param name="qNameTreeItemMap">a map of qualified names to friendFilteredTreeViewItems for easy lookup</param>
        /// <param name="qualifiedName">the potential friend we are adding to our rootItems tree structure.</param>
        private static void CreateSelfAndParentFriendItemsForName(
            List<FriendFilteredTreeViewItem> rootItems,
            Dictionary<QualifiedName, FriendFilteredTreeViewItem> qNameTreeItemMap,
            QualifiedName qualifiedName)
        {
            // For each identifier in the qualified name, create a FriendFilteredTreeView item or get a preexisting one
            // Example: for "Top.Some.Name", create: "Top", then "Top.Some", then "Top.Some.Name"
            for (int i = 0; i < qualifiedName.NumberOfIdentifiers; i++)
            {
                // Figure out the qualified name we are using up to the current index.
                QualifiedName parentName = GetNameUpToIndex(qualifiedName, i);

                if (!qNameTreeItemMap.ContainsKey(parentName))
                {
                    // Prefixes are created shortest first, so for "Top.Some" the parent "Top" is
                    // already in the map when needed.
                    QualifiedName parentParentName = parentName.BeginningSegment;

                    var newFriendItem = new FriendFilteredTreeViewItem()
                    {
                        Name = parentName,
                        DisplayContent = parentName.Last
                    };

                    // Find the parent item and add us as a child
                    if (qNameTreeItemMap.TryGetValue(parentParentName, out var parent))
                    {
                        parent.ChildItems.Add(newFriendItem);
                    }
                    else // if it doesn't exist, add us as a root item and keep track of that in qNameTreeItemMap
                    {
                        rootItems.Add(newFriendItem);
                    }

                    // Duplicate names skip creation here and reuse the existing item.
                    qNameTreeItemMap.Add(parentName, newFriendItem);
                }
            }

            // We only want potential friends to be selectable, not items that are just used for hierarchy.
            qNameTreeItemMap[qualifiedName].IsSelectionStateUnchangeable = false;
        }

        /// <summary>
        /// Recursively sort the FilteredTreeViewItems and their children.
        /// </summary>
        private static void SortFilteredTreeViewItems<T>(List<T> friends)
            where T : IFilteredTreeViewDataItem
        {
            // Sorts in place by display text, ignoring case, using the current culture's rules.
            friends.Sort(CompareItemsAlphabeticallyByDisplayContent);

            foreach (T friendItem in friends)
            {
                if (friendItem.ChildItems.Count > 0)
                {
                    // The cast needs ChildItems to be a List of the same item type; another
                    // collection type throws here.
                    SortFilteredTreeViewItems((List<T>)friendItem.ChildItems);
                }
            }
        }

        /// <summary>
        /// Compares FilteredTreeViewItems alphabetically by display content.
        /// </summary>
        internal static int CompareItemsAlphabeticallyByDisplayContent<T>(T firstItem, T secondItem)
            where T : IFilteredTreeViewDataItem
        {
            return string.Compare(firstItem.DisplayContent, secondItem.DisplayContent, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Gets the qualified name up to <paramref name="index"/> of <paramref name="name"/>.
        /// </summary>
        private static QualifiedName GetNameUpToIndex(QualifiedName name, int index)
        {
            var endIndex = index + 1;
            // The last index returns the whole name; for "Top.Some.Name" index 0 keeps one
            // identifier and removes two, giving "Top".
            if (endIndex >= name.NumberOfIdentifiers)
            {
                return name;
            }

            return name.RemoveIdentifiers(
                endIndex,
                name.NumberOfIdentifiers - endIndex);
        }
    }
}
