/*
 * ListElement applies each edit to a generic list and to an ArrayList, then enlists it with the
 * transaction recruiter, giving the old value, new value and index so undo and redo can replay it.
 * The test class sets up its file and namespaced definition as the element-tree tests do, and
 * commits through Run. The checks are that undo and redo touch the right one of two equal items,
 * and that an ancestor-deleting flag set deep in a detached tree does not remain on its ancestors.
 * The last check is that the core batch rule refuses a resize that would hide a node, reports the
 * shortfall on each axis, and leaves the bounds unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.SourceModel.Tests
{
    // An element whose list edits are recorded as the model's own lists record theirs: the generic
    // list and the plain one.
    public class ListElement : Content
    {
        public List<string> Items { get; } = new List<string>();

        public ArrayList PlainItems { get; } = new ArrayList();

        /// <summary>
        /// Each list is changed first and enlisted afterwards, using the index the new item now
        /// holds (Count - 1 for an append). This lets undo remove that exact position rather than
        /// the first equal item.
        /// </summary>
        public void Add(string item)
        {
            Items.Add(item);
            TransactionRecruiter.EnlistListItem(this, Items, ListChangeTypes.Add, null, item, Items.Count - 1);
            PlainItems.Add(item);
            TransactionRecruiter.EnlistListItem(this, PlainItems, ListChangeTypes.Add, null, item, PlainItems.Count - 1);
        }

        /// <summary>
        /// The item is read before it is removed, so the enlisted change carries the old value and
        /// its index. Both lists keep the same order, so one index serves for both.
        /// </summary>
        public void RemoveAt(int index)
        {
            string item = Items[index];
            Items.RemoveAt(index);
            TransactionRecruiter.EnlistListItem(this, Items, ListChangeTypes.Remove, item, null, index);
            PlainItems.RemoveAt(index);
            TransactionRecruiter.EnlistListItem(this, PlainItems, ListChangeTypes.Remove, item, null, index);
        }
    }

    // List undo and redo with equal items, the ancestor-notice counts of deep elements,
    // and the shortfall the core rule reports when a structure resize hides a node on both axes.
    public class ListUndoAndResizeRuleTests
    {
        private readonly SourceFile _file = new SourceFile();
        private readonly TestDefinition _definition = new TestDefinition();
        private readonly ITransactionManager _manager;

        public ListUndoAndResizeRuleTests()
        {
            _manager = _file.TransactionManager;
            Run("setup", () =>
            {
                var ns = new Namespace { Name = new QualifiedName("Tests") };
                ns.Definitions.Add(_definition);
                _file.Namespaces.Add(ns);
            });
        }

        /// <summary>
        /// Returns the status of the commit, so a caller can see whether a rule refused the change.
        /// </summary>
        private TransactionResultStatus Run(string description, System.Action action)
        {
            using (var transaction = _manager.BeginTransaction(description, TransactionPurpose.User))
            {
                action();
                return transaction.Commit().Status;
            }
        }

        [Fact]
        public void UndoAndRedoOfListEditsKeepTheOrderWhenItemsAreEqual()
        {
            var element = new ListElement();
            Run("build", () =>
            {
                _definition.Children.Add(element);
                element.Add("a");
                element.Add("b");
            });

            // Undoing the add of a second "a" takes away that one, not the first.
            Run("add", () => element.Add("a"));
            _manager.RollbackLastCommittedUserTransaction();
            Assert.Equal(new[] { "a", "b" }, element.Items);
            Assert.Equal(new[] { "a", "b" }, element.PlainItems.Cast<string>());

            // Redoing the removal of the last "a" takes away that one, not the first.
            Run("add", () => element.Add("a"));
            // The lists hold a, b, a. Removing index 2 takes the last a, and redo must remove
            // index 2 again rather than the first a.
            Run("remove", () => element.RemoveAt(2));
            _manager.RollbackLastCommittedUserTransaction();
            _manager.RecommitLastRolledBackTransaction();
            Assert.Equal(new[] { "a", "b" }, element.Items);
            Assert.Equal(new[] { "a", "b" }, element.PlainItems.Cast<string>());
        }

        [Fact]
        public void AnAncestorNoticeAskedForDeepInTheTreeIsGoneFromEveryAncestorWithTheElement()
        {
            var root = new TestElement();
            var middle = new TestElement();
            var parent = new TestElement();
            var child = new TestElement();
            // The tree is built with no transaction and is never attached to the file.
            root.Children.Add(middle);
            middle.Children.Add(parent);
            parent.Children.Add(child);

            // The flag is set only on the deepest element. Once that element is removed, neither
            // root nor middle may still report it.
            child.RequiresAncestorDeleting = true;
            parent.Children.Remove(child);

            Assert.False(root.RequiresAncestorDeleting);
            Assert.False(middle.RequiresAncestorDeleting);
        }

        [Fact]
        public void AStructureShrunkSoThatItHidesANodeOnBothAxesIsRefusedWithTheShortfallOfEach()
        {
            // The rule is both added to the definition's rules and registered with the file as a
            // batch rule, before anything is placed.
            var rule = new CoreBatchRule();
            _definition.Rules.Add(rule);
            _file.RegisterBatchRule(rule);
            var diagram = new TestDiagram();
            var structure = new TestStructure { Bounds = new Rect(10, 10, 120, 100) };
            var node = new TestNode();
            Run("place", () =>
            {
                _definition.Children.Add(diagram);
                diagram.Children.Add(structure);
                structure.NestedDiagram.Children.Add(node);
                node.Bounds = new Rect(60, 60, 20, 20);
            });

            using (var transaction = _manager.BeginTransaction("shrink", TransactionPurpose.User))
            {
                // The diagram inside the border becomes 52 by 62; the node reaches to 80 by 80.
                structure.Bounds = new Rect(10, 10, 60, 70);
                ICompletedTransaction completed = transaction.Commit();
                // The commit returns a FatalError status rather than throwing.
                Assert.Equal(TransactionResultStatus.FatalError, completed.Status);
                var tag = (ObjectTag)completed.Tags.Single(t => t.TagName == CoreBatchRule.ResizeTooSmallTransactionTag);
                // The node reaches 60 + 20 = 80 on each axis. The diagram gives 52 across, so 52 -
                // 80 = -28, and 62 down, so 62 - 80 = -18. The tag holds the shortfall on each
                // axis, negative where the space is too small.
                Assert.Equal(new Point(-28, -18), (Point)tag.TagValue);
            }
            // The refused shrink is rolled back, so the structure keeps its 120 by 100 bounds.
            Assert.Equal(new Rect(10, 10, 120, 100), structure.Bounds);
        }
    }
}
