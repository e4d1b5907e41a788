/*
 * Drives the make-space step of a resize through a private helper. The helper opens one user
 * transaction and can tag it as a place-resize. It then sets the element's new bounds and passes
 * the old and new bounds to the make-space tag before committing. Each test builds a file holding
 * a diagram of test nodes in a separate creation transaction, resizes one node and checks where
 * its siblings or its nested diagram end up. TestStructure, a structure whose bounds live in a
 * ViewBounds, lets the last test put a nested diagram inside a structure whose auto-grow can be
 * switched.
 */
using System.Collections.Generic;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// Make-space on resize (the program's MakeSpaceHelperTag on the resize transaction): a sibling that the grown
    /// element newly overlaps is pushed past its new edge with the white-space buffer, and so is everything beyond it;
    /// an element that grows past its nested diagram grows the diagram, unless its structure doesn't auto-grow.
    /// </summary>
    public class MakeSpaceTests
    {
        /// <summary>
        /// The make-space tag type is looked up by its full name in the assembly that holds
        /// MakeSpaceHelper and reached through reflection. GetTag is invoked statically on the
        /// transaction, and MakeSpaceOnResize is invoked on the tag it returns. If the name does
        /// not resolve, tagType is null and the first GetMethod call throws.
        /// </summary>
        private static void MakeSpaceOnResize(SourceFile file, IViewElement element, SMRect newBounds, bool placeResize = false)
        {
            var tagType = typeof(MakeSpaceHelper).Assembly.GetType("NationalInstruments.Restricted.SourceModel.MakeSpaceHelperTag");
            using (var transaction = file.TransactionManager.BeginTransaction("Resize", TransactionPurpose.User))
            {
                // The place-resize tag has to be on the transaction before the make-space runs,
                // since the second test expects it to change the outcome.
                if (placeResize)
                {
                    transaction.AddTag(new BasicTag(CoreBatchRule.PlaceResizeTagName));
                }
                // The old bounds are read before the assignment. MakeSpaceOnResize gets both, and
                // by then the element already has its new bounds.
                var oldBounds = element.Bounds;
                element.Bounds = newBounds;
                var tag = tagType.GetMethod("GetTag").Invoke(null, new object[] { transaction });
                tagType.GetMethod("MakeSpaceOnResize").Invoke(tag, new object[] { element, oldBounds, newBounds, transaction, CommitLevel.Complete });
                // The commit happens inside the using block. The first test's single Undo reverses
                // the resize and every push together, which needs them all in this one
                // transaction.
                transaction.Commit();
            }
        }

        [Fact]
        public void GrowingIntoASiblingPushesItAndWhatLiesBeyondIt()
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            var diagram = new TestDiagram(new SMRect(0, 0, 500, 300));
            var grown = new TestNode(new SMRect(10, 10, 40, 40));
            var right = new TestNode(new SMRect(80, 10, 40, 40));
            var beyond = new TestNode(new SMRect(200, 60, 40, 40));
            var below = new TestNode(new SMRect(10, 100, 40, 40));
            // The elements are added in their own top-level transaction, so the resize's
            // transaction is the latest one on the undo stack.
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
            {
                root.AddComponent(diagram);
                foreach (var node in new[] { grown, right, beyond, below })
                {
                    diagram.AddComponent(node);
                }
            });

            // Widening from 40 to 100 moves the right edge from 50 to 110, past right's left edge
            // at 80.
            MakeSpaceOnResize(file, grown, new SMRect(10, 10, 100, 40));

            // right is pushed so that its left edge sits one white-space buffer past the new edge
            // at 110, and its top is kept.
            Assert.Equal(110 + StockDiagramGeometries.WhiteSpaceBuffer, right.Left);
            // beyond sits right of right at 200, in rows 60 to 100 that the grown node (rows 10 to
            // 50) never reaches, yet it still moves, by the 37 the test fixes. below, under the
            // grown node, keeps its bounds.
            Assert.Equal(200 + 37, beyond.Left);
            Assert.Equal(new SMRect(10, 100, 40, 40), below.Bounds);
            Assert.Equal(10, right.Top);

            // Undoing the resize puts the pushed elements back.
            Assert.True(file.TransactionManager.Undo());
            Assert.Equal(80, right.Left);
            Assert.Equal(200, beyond.Left);
        }

        [Fact]
        public void AnElementDrawnAroundAnotherEnclosesItWhereAResizePushesIt()
        {
            foreach (var placeResize in new[] { false, true })
            {
                var root = new TestViewDefinition();
                var file = SourceFile.Create(null, root);
                var diagram = new TestDiagram(new SMRect(0, 0, 500, 300));
                var drawn = new TestNode(new SMRect(10, 10, 0, 0));
                var enclosed = new TestNode(new SMRect(30, 20, 20, 20));
                file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
                {
                    root.AddComponent(diagram);
                    diagram.AddComponent(drawn);
                    diagram.AddComponent(enclosed);
                });

                // The drawn node goes from an empty rectangle at (10,10) to 100 by 60. It then
                // covers x 10 to 110 and y 10 to 70 and fully contains enclosed at x 30 to 50, y
                // 20 to 40.
                MakeSpaceOnResize(file, drawn, new SMRect(10, 10, 100, 60), placeResize);

                // A resize pushes the element along the shorter overlap (down, 50, against right, 80).
                Assert.Equal(placeResize ? 20 : 70 + StockDiagramGeometries.WhiteSpaceBuffer, enclosed.Top);
                Assert.Equal(30, enclosed.Left);
            }
        }

        [Fact]
        public void GrowingPastANestedDiagramGrowsItWhenItsStructureAutoGrows()
        {
            foreach (var autoGrow in new[] { true, false })
            {
                var root = new TestViewDefinition();
                var file = SourceFile.Create(null, root);
                var diagram = new TestDiagram(new SMRect(0, 0, 500, 500));
                var structure = new TestStructure(new SMRect(100, 100, 200, 200));
                var nested = new TestNestedDiagram(new SMRect(10, 10, 180, 180));
                var node = new TestNode(new SMRect(20, 20, 40, 40));
                file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
                {
                    root.AddComponent(diagram);
                    diagram.AddComponent(structure);
                    structure.AddComponent(nested);
                    nested.AddComponent(node);
                    // AutoGrow is set after the structure is in the tree, within the same creation
                    // transaction.
                    structure.AutoGrow = autoGrow;
                });

                // The node's right edge goes from 60 to 220, past the nested diagram's width of
                // 180. Its bottom stays at 60, inside the 180 height.
                MakeSpaceOnResize(file, node, new SMRect(20, 20, 200, 40));

                // With auto-grow the nested diagram widens to the node's right edge plus the
                // buffer; without it the width stays 180. In both cases the node keeps the bounds
                // it was given.
                Assert.Equal(autoGrow ? 220 + StockDiagramGeometries.WhiteSpaceBuffer : 180, nested.Width);
                Assert.Equal(180, nested.Height);
                Assert.Equal(new SMRect(20, 20, 200, 40), node.Bounds);
            }
        }
    }

    /// <summary>A structure placed in a diagram.</summary>
    public sealed class TestStructure : Structure, IViewElement
    {
        /// <summary>
        /// Holds the child elements, owned by this structure; Components exposes them.
        /// </summary>
        private readonly OwnerComponentCollection _components;
        private readonly ViewBounds _bounds;

        public TestStructure(SMRect bounds)
        {
            _components = new OwnerComponentCollection(this);
            // The bounds are kept in a ViewBounds owned by this structure, seeded with the
            // constructor's rectangle as its initial value.
            _bounds = new ViewBounds(this) { Initial = bounds };
        }

        public override IEnumerable<Element> Components => _components;

        public Element LogicalModel => this;

        public SMRect Bounds { get => _bounds.Value; set => _bounds.Value = value; }

        /// <summary>
        /// Each of the four edge setters builds a whole new rectangle from the other three current
        /// values. Setting one therefore changes only that one, and every change goes through the
        /// Bounds setter.
        /// </summary>
        public float Left { get => Bounds.Left; set => Bounds = new SMRect(value, Top, Width, Height); }

        public float Top { get => Bounds.Top; set => Bounds = new SMRect(Left, value, Width, Height); }

        public float Width { get => Bounds.Width; set => Bounds = new SMRect(Left, Top, value, Height); }

        public float Height { get => Bounds.Height; set => Bounds = new SMRect(Left, Top, Width, value); }

        public bool Visible => true;
    }
}
