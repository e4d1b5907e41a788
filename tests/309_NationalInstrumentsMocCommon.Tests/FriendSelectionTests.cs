using System.Linq;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // The friend selection dialog's tree: each qualified name gives an item per prefix, shared prefixes give one item,
    // every level is sorted by its text ignoring case, and only the names offered as friends can be selected.
    public class FriendSelectionTests
    {
        [Fact]
        public void PossibleFriendsFormASortedTreeOfTheirPrefixesWhereOnlyTheFriendsAreSelectable()
        {
            var roots = SelectFriendsDialog.CreateFriendItemHierarchy(new[]
            {
                new QualifiedName("Top", "b", "Type"),
                new QualifiedName("Top", "A"),
                new QualifiedName("Lib"),
            });

            Assert.Equal(new[] { "Lib", "Top" }, roots.Select(item => item.DisplayContent));
            Assert.False(roots[0].IsSelectionStateUnchangeable);
            var top = roots[1];
            Assert.True(top.IsSelectionStateUnchangeable);
            var children = top.ChildItems.Cast<FriendFilteredTreeViewItem>().ToList();
            Assert.Equal(new[] { "A", "b" }, children.Select(item => item.DisplayContent));
            Assert.False(children[0].IsSelectionStateUnchangeable);
            Assert.True(children[1].IsSelectionStateUnchangeable);
            var type = children[1].ChildItems.Cast<FriendFilteredTreeViewItem>().Single();
            Assert.Equal(new QualifiedName("Top", "b", "Type"), type.Name);
            Assert.False(type.IsSelectionStateUnchangeable);
        }
    }
}
