using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The tree the image browser shows of the project's images: one item a path segment, shared prefixes made once,
    // roots named by the last segment where no target scope names them, and each item's info tip its full path.
    public class QualifiedNameHierarchyTests
    {
        [Fact]
        public void NamesBecomeATreeOfTheirSegmentsWithSharedPrefixesOnce()
        {
            var images = new[] { new QualifiedName("Images", "Icons", "b.png"), new QualifiedName("Images", "a.png"), new QualifiedName("top.png") };

            var result = RelativeDependencyQualifiedNameHierarchyCreator.CreateHierarchy(images, null);

            Assert.Equal(new[] { "Images", "top.png" }, result.Hierarchy.Select(item => item.DisplayContent).OrderBy(name => name));
            var root = result.GetHierarchyItem(new QualifiedName("Images"));
            Assert.False(root.IsLeafDataItem);
            Assert.Equal(new[] { "a.png", "Icons" }, root.ChildItems.Cast<IFilteredTreeViewDataItem>().Select(item => item.DisplayContent));
            var leaf = result.GetHierarchyItem(new QualifiedName("Images", "Icons", "b.png"));
            Assert.Equal(new QualifiedName("Images", "Icons", "b.png"), leaf.Content);
            Assert.Equal("::Images::Icons::b.png", leaf.InfoTip);
            Assert.Equal("::Images::Icons::b.png", leaf.InfoTipProvider.Title);
            Assert.Same(leaf, ((FilteredTreeViewDataItem<QualifiedName>)result.GetHierarchyItem(new QualifiedName("Images", "Icons")).ChildItems.Cast<object>().Single()));
            Assert.Null(result.GetHierarchyItem(new QualifiedName("Other")));
        }
    }
}
