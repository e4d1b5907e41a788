/*
 * Runs AlignmentCommandHelper and DistributeCommandHelper on elements and wire segments placed
 * under a test view definition in a new source file. CreateView adds everything in one top-level
 * transaction, so the commands that follow act on a file with a transaction manager. Each Execute
 * call forms its own undoable step, as the two undos in the first test show. The tests cover edge
 * and center alignment, elements with different parents, selections of wires only, gap and
 * compress distribution, and when the commands are offered at all.
 */
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The align and distribute commands of the designers: they line up or space the selected elements in one
    /// undoable transaction, comparing the elements in the space of their common ancestor, and move only the wire
    /// segments of the matching orientation when only wires are selected.
    /// </summary>
    public class AlignDistributeTests
    {
        /// <summary>
        /// Returns the file as well as the root, because the commands take the file's transaction
        /// manager.
        /// </summary>
        private static (SourceFile file, TestViewDefinition root) CreateView(params Element[] components)
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            // All components are added inside one top-level transaction, so the setup is complete
            // before any command under test runs.
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
            {
                foreach (var component in components)
                {
                    root.AddComponent(component);
                }
            });
            return (file, root);
        }

        /// <summary>
        /// Builds a segment between two new joints. Callers must add both joints and the segment
        /// itself to the view.
        /// </summary>
        private static WireSegment Segment(float x1, float y1, float x2, float y2)
        {
            return new WireSegment(new WireJoint { Location = new SMPoint(x1, y1) }, new WireJoint { Location = new SMPoint(x2, y2) });
        }

        [Fact]
        public void AligningEdgesAndCentersMovesEveryElementInOneUndoableStep()
        {
            var a = new TestViewElement(new SMRect(10, 10, 20, 20));
            var b = new TestViewElement(new SMRect(50, 40, 40, 10));
            var c = new TestViewElement(new SMRect(30, 70, 10, 30));
            var (file, _) = CreateView(a, b, c);
            var manager = file.TransactionManager;
            var elements = new IViewElement[] { a, b, c };

            // The right edges are 30, 90 and 40, so all move to 90: the lefts become 90-20=70,
            // 90-40=50 and 90-10=80, and the tops stay as they were.
            AlignmentCommandHelper.Execute(elements, Enumerable.Empty<WireSegment>(), manager, AlignmentType.RightEdges);
            Assert.Equal(new[] { 70f, 50f, 80f }, elements.Select(e => e.Left));
            Assert.Equal(new[] { 10f, 40f, 70f }, elements.Select(e => e.Top));

            // The horizontal center is the middle of the overall extent: top 10 and bottom 100 give 55.
            AlignmentCommandHelper.Execute(elements, Enumerable.Empty<WireSegment>(), manager, AlignmentType.VerticalCenters);
            // With heights 20, 10 and 30 around the center 55, the tops become 45, 50 and 40.
            Assert.Equal(new[] { 45f, 50f, 40f }, elements.Select(e => e.Top));

            // The first undo reverts only the center alignment and the second only the edge
            // alignment.
            Assert.True(manager.Undo());
            Assert.Equal(new[] { 10f, 40f, 70f }, elements.Select(e => e.Top));
            Assert.True(manager.Undo());
            Assert.Equal(new[] { 10f, 50f, 30f }, elements.Select(e => e.Left));
        }

        [Fact]
        public void ElementsOfDifferentParentsAreAlignedInTheSpaceOfTheirCommonAncestor()
        {
            var outer = new TestViewElement(new SMRect(10, 0, 20, 20));
            var group = new TestViewElement(new SMRect(100, 50, 200, 200));
            var inner = new TestViewElement(new SMRect(5, 40, 20, 20));
            // The inner element's bounds are relative to the group, which sits at (100, 50) in the
            // root.
            group.AddComponent(inner);
            var (file, root) = CreateView(outer, group);

            Assert.Same(root, new IViewElement[] { outer, inner }.GetCommonAncestor());
            AlignmentCommandHelper.Execute(new IViewElement[] { outer, inner }, Enumerable.Empty<WireSegment>(), file.TransactionManager, AlignmentType.LeftEdges);

            // The inner element's left edge is 105 in the root; it moves to 10 there, which is -90 in its group.
            Assert.Equal(10f, outer.Left);
            Assert.Equal(-90f, inner.Left);
            // Its top stays 40, in group space, because only left edges are aligned.
            Assert.Equal(40f, inner.Top);
        }

        [Fact]
        public void WithOnlyWiresSelectedOnlySegmentsOfTheMatchingOrientationMove()
        {
            // Two horizontal segments, at y 30 and y 12, and a vertical segment from y 0 to y 40.
            var horizontal1 = Segment(0, 30, 50, 30);
            var horizontal2 = Segment(60, 12, 90, 12);
            var vertical = Segment(5, 0, 5, 40);
            // Each segment is added together with its two joints.
            var (file, root) = CreateView(new[] { horizontal1, horizontal2, vertical }.SelectMany(s => new Element[] { s.FirstJoint, s.SecondJoint, s }).ToArray());

            // No view elements are passed, only segments, so the topmost horizontal segment (y 12)
            // sets the edge.
            AlignmentCommandHelper.Execute(Enumerable.Empty<IViewElement>(), new[] { horizontal1, horizontal2, vertical }, file.TransactionManager, AlignmentType.TopEdges);

            Assert.Equal(12f, horizontal1.Top);
            Assert.Equal(SpatialOrientation.Horizontal, horizontal1.Orientation);
            // The second joint moves with the segment, so it stays horizontal and ends at (50,
            // 12).
            Assert.Equal(new SMPoint(50, 12), horizontal1.SecondJoint.Location);
            // The vertical segment does not match the orientation and is left unchanged.
            Assert.Equal(new SMRect(5, 0, 0, 40), vertical.Bounds);
        }

        [Fact]
        public void DistributingSpacesTheGapsEquallyAndCompressingPacksTheElements()
        {
            var a = new TestViewElement(new SMRect(0, 0, 10, 10));
            // A panel's control among them: panel controls are view elements too.
            var b = new TestVisualModel { Bounds = new SMRect(15, 30, 20, 10) };
            var c = new TestViewElement(new SMRect(80, 5, 10, 10));
            var (file, _) = CreateView(a, b, c);
            // The order of the list does not matter: the elements are ordered by position, giving
            // a at 0 to 10, b at 15 to 35 and c at 80 to 90.
            var elements = new IViewElement[] { c, a, b };

            // 90 wide with 40 of elements leaves two gaps of 25.
            DistributeCommandHelper.Execute(elements, Enumerable.Empty<WireSegment>(), file.TransactionManager, DistributeType.HorizontalGap);
            // a and c stay at the ends, and b moves to 10+25=35. Only the horizontal position
            // changes, so b's top stays 30.
            Assert.Equal(new[] { 0f, 35f, 80f }, new[] { a.Left, b.Left, c.Left });
            Assert.Equal(30f, b.Top);

            DistributeCommandHelper.Execute(elements, Enumerable.Empty<WireSegment>(), file.TransactionManager, DistributeType.HorizontalCompress);
            // Compressing packs the elements from the first one with no gap: b starts at a's right
            // edge, 10, and c at b's right edge, 30.
            Assert.Equal(new[] { 0f, 10f, 30f }, new[] { a.Left, b.Left, c.Left });
        }

        [Fact]
        public void DistributingWireSegmentsSpreadsTheVerticalOnesBetweenTheOutermost()
        {
            var left = Segment(0, 0, 0, 20);
            var middle = Segment(10, 0, 10, 20);
            var right = Segment(60, 0, 60, 20);
            var horizontal = Segment(0, 40, 30, 40);
            // The segments are listed out of order. The three vertical ones sit at x 0, 10 and 60;
            // the horizontal one is at y 40.
            var segments = new[] { middle, horizontal, right, left };
            var (file, _) = CreateView(segments.SelectMany(s => new Element[] { s.FirstJoint, s.SecondJoint, s }).ToArray());

            DistributeCommandHelper.Execute(Enumerable.Empty<IViewElement>(), segments, file.TransactionManager, DistributeType.HorizontalCenters);

            // The middle vertical segment moves to 30, halfway between the outer ones at 0 and 60,
            // and the horizontal segment keeps its bounds.
            Assert.Equal(new[] { 0f, 30f, 60f }, new[] { left.Left, middle.Left, right.Left });
            Assert.Equal(new SMRect(0, 40, 30, 0), horizontal.Bounds);
        }

        [Fact]
        public void TheCommandsAreOfferedForEnoughSelectedElementsInAWritableEditor()
        {
            var a = new TestViewElement(new SMRect(0, 0, 10, 10));
            var b = new TestViewElement(new SMRect(40, 20, 10, 10));
            var c = new TestViewElement(new SMRect(90, 5, 10, 10));
            var first = Segment(0, 50, 20, 50);
            var second = Segment(30, 70, 60, 70);
            var wire = new Wire();
            var (file, _) = CreateView(a, b, c, wire, first.FirstJoint, first.SecondJoint, first, second.FirstJoint, second.SecondJoint, second);
            var editControl = new DocumentEditControl();
            // The edit site's editor is a ContentControl that holds the edit control; the checks
            // below need both to be present and writable.
            var site = new DocumentEditSite(null) { DocumentEditor = new ContentControl { Content = editControl } };
            IViewModel[] two = { new ViewElementViewModel(a), new ViewElementViewModel(b) };
            IViewModel[] three = two.Concat(new[] { new ViewElementViewModel(c) }).ToArray();
            var wireViewModel = new WireViewModel(wire);
            wireViewModel.SelectedSegments.Add(first);
            wireViewModel.SelectedSegments.Add(second);

            Assert.True(AlignmentCommandHelper.CanExecute(two, null, site));
            // One element is not enough to align.
            Assert.False(AlignmentCommandHelper.CanExecute(two.Take(1), null, site));
            // Distributing needs three elements, as two already sit at both ends.
            Assert.False(DistributeCommandHelper.CanExecute(two, DistributeType.HorizontalGap, null, site));
            Assert.True(DistributeCommandHelper.CanExecute(three, DistributeType.HorizontalGap, null, site));
            // A site without a document editor refuses the command.
            Assert.False(AlignmentCommandHelper.CanExecute(two, null, new DocumentEditSite(null)));
            // A read-only edit control refuses it too.
            editControl.IsReadOnly = true;
            Assert.False(AlignmentCommandHelper.CanExecute(two, null, site));

            // Executed on a selection with elements, the elements move and the selected wire segments stay.
            AlignmentCommandHelper.Execute(two.Concat(new[] { wireViewModel }), file.TransactionManager, AlignmentType.TopEdges);
            Assert.Equal(new[] { 0f, 0f, 5f }, new[] { a.Top, b.Top, c.Top });
            Assert.Equal(new[] { 50f, 70f }, new[] { first.Top, second.Top });
        }
    }
}
