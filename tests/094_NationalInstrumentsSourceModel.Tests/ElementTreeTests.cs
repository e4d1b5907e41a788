/*
 * Each test gets a fresh source file and test definition, and every transaction in that test goes
 * through the file's own transaction manager. The constructor attaches the definition to the file
 * inside a namespace named Tests. Elements added under the definition later are therefore in the
 * file, which the content-state and naming checks depend on. Changes are made in committed user
 * transactions, mostly through Run. Undo is RollbackLastCommittedUserTransaction and redo is
 * RecommitLastRolledBackTransaction.
 */
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.SourceModel.Tests
{
    // The tree of a source file's elements: inserting, moving and removing children through the
    // children collections, undone and redone with their transactions; the life cycle of content
    // in the file; the qualified names of the elements registered with their definition's scope.
    public class ElementTreeTests
    {
        private readonly SourceFile _file = new SourceFile();
        private readonly TestDefinition _definition = new TestDefinition();
        private readonly ITransactionManager _manager;

        public ElementTreeTests()
        {
            // Taken from the file, so each undo and redo below acts on that file's history.
            _manager = _file.TransactionManager;
            // The namespace and definition are added in their own committed transaction, before
            // any test body runs.
            Run("setup", () =>
            {
                var ns = new Namespace { Name = new QualifiedName("Tests") };
                ns.Definitions.Add(_definition);
                _file.Namespaces.Add(ns);
            });
        }

        // The resolving scope is named by its absolute name, as a dependency of the definition names it.
        private QualifiedName Scope
        {
            get { return _definition.MakeAbsoluteQualifiedName(); }
        }

        /// <summary>
        /// Begins a user transaction, runs the action in it and commits it. If the action throws,
        /// Commit is skipped and the transaction is only disposed.
        /// </summary>
        private void Run(string description, System.Action action)
        {
            using (var transaction = _manager.BeginTransaction(description, TransactionPurpose.User))
            {
                action();
                transaction.Commit();
            }
        }

        [Fact]
        public void AChildMovedBetweenParentsIsOneChangeAndItsUndoPutsItBack()
        {
            var left = new TestElement { Value = "left" };
            var right = new TestElement { Value = "right" };
            var child = new TestElement { Value = "child" };
            Run("build", () =>
            {
                _definition.Children.Add(left);
                _definition.Children.Add(right);
                left.Children.Add(child);
            });

            // The notices raised while building are cleared, so the assertions below see only
            // those the move raised.
            left.Notifications.Clear();
            right.Notifications.Clear();
            ICompletedTransaction move;
            using (var transaction = _manager.BeginTransaction("move", TransactionPurpose.User))
            {
                // The child still belongs to left when it is inserted into right. The expected
                // result is a single parent-child item of type Move, a removal notice on left with
                // the old index 0, and an insertion notice on right.
                right.Children.Insert(0, child);
                move = transaction.Commit();
            }
            var item = move.TransactionItems.OfType<ParentChildTransactionItem>().Single();
            Assert.Equal(ParentChildChangeType.Move, item.ChangeType);
            Assert.Same(right, child.Parent);
            Assert.Empty(left.Children);
            Assert.Equal(new[] { "removed child at 0" }, left.Notifications);
            Assert.Equal(new[] { "inserted child" }, right.Notifications);

            // Undoing the move returns the child to left and empties right. Redoing it puts the
            // child under right again.
            _manager.RollbackLastCommittedUserTransaction();
            Assert.Same(left, child.Parent);
            Assert.Empty(right.Children);

            _manager.RecommitLastRolledBackTransaction();
            Assert.Same(right, child.Parent);
        }

        [Fact]
        public void AnElementCannotBecomeAChildOfItsOwnDescendant()
        {
            var parent = new TestElement();
            var child = new TestElement();
            Run("build", () =>
            {
                _definition.Children.Add(parent);
                parent.Children.Add(child);
            });
            // The transaction is left uncommitted; the check is only that adding an ancestor as a
            // child throws InvalidOperationException.
            using (_manager.BeginTransaction("cycle", TransactionPurpose.User))
            {
                Assert.Throws<System.InvalidOperationException>(() => child.Children.Add(parent));
            }
        }

        [Fact]
        public void ContentIsAttachedInTheFileAndDetachedOnceItsRemovalIsCommitted()
        {
            var element = new TestElement();
            // A new element starts in Start. Committing its addition under the attached definition
            // makes it Attached.
            Assert.Equal(ContentState.Start, element.State);
            Run("add", () => _definition.Children.Add(element));
            Assert.Equal(ContentState.Attached, element.State);

            using (var transaction = _manager.BeginTransaction("remove", TransactionPurpose.User))
            {
                // While the removing transaction is still open, the element is CommitDetached. It
                // becomes Detached only once the removal commits, and undoing the removal makes it
                // Attached again.
                element.Remove();
                Assert.Equal(ContentState.CommitDetached, element.State);
                transaction.Commit();
            }
            Assert.Equal(ContentState.Detached, element.State);

            _manager.RollbackLastCommittedUserTransaction();
            Assert.Equal(ContentState.Attached, element.State);
        }

        [Fact]
        public void ElementsOutsideAFileAreChangedWithoutATransactionAndTheirChangesJoinTheFilesWhenAdded()
        {
            // With the unattached recruiter, Value can be set with no transaction open.
            var element = new TestElement { UseUnattachedRecruiter = true };
            element.Value = "unattached";
            Assert.Equal("unattached", element.Value);

            ICompletedTransaction add;
            using (var transaction = _manager.BeginTransaction("add", TransactionPurpose.User))
            {
                _definition.Children.Add(element);
                add = transaction.Commit();
            }
            // That earlier Value change is carried into the transaction that adds the element, as
            // a property item.
            Assert.Contains(add.TransactionItems.OfType<PropertyTransactionItem>(), i => i.PropertyName == "Value");
            // Undoing the addition also undoes the carried Value change, leaving the element with
            // no parent and an empty Value.
            _manager.RollbackLastCommittedUserTransaction();
            Assert.Null(element.Parent);
            Assert.Equal(string.Empty, element.Value);
        }

        [Fact]
        public void APointInARotatedStructureIsMappedOutThroughEachLevelInTurn()
        {
            var diagram = new TestDiagram();
            var structure = new TestStructure { Bounds = new Rect(10, 10, 120, 100) };
            var node = new TestNode();
            Run("place", () =>
            {
                _definition.Children.Add(diagram);
                diagram.Children.Add(structure);
                structure.NestedDiagram.Children.Add(node);
                // The node's bounds and the structure's 90-degree turn are set in the same
                // transaction as the additions.
                node.Bounds = new Rect(60, 60, 20, 20);
                structure.Angle = 90;
            });
            // The node's corner, at (x, y) in the structure, is turned to (y, -x) there and then moved by (10, 10).
            Point inStructure = node.TransformPoint(new Point(), structure);
            // Mapping to the diagram passes through the structure first. A corner at (a, b) in the
            // structure lands at (b + 10, 10 - a) in the diagram. The checks compare to six
            // decimal places to allow for rounding in the rotation.
            Point inDiagram = node.TransformPoint(new Point(), diagram);
            Assert.Equal(inStructure.Y + 10, inDiagram.X, 6);
            Assert.Equal(10 - inStructure.X, inDiagram.Y, 6);
        }

        [Fact]
        public void ANamedElementIsResolvedInItsDefinitionsScopeUntilItIsRemoved()
        {
            var element = new TestElement();
            Run("add", () =>
            {
                _definition.Children.Add(element);
                // The name is set in the same transaction that adds the element. From then on, the
                // definition resolves it from its own scope.
                element.Name = new QualifiedName("Counter");
            });
            Assert.Same(element, _definition.Resolve(Scope, new QualifiedName("Counter")).Single());

            // Renaming drops the old name from the scope and registers the new one.
            Run("rename", () => element.Name = new QualifiedName("Total"));
            Assert.Empty(_definition.Resolve(Scope, new QualifiedName("Counter")));
            Assert.Same(element, _definition.Resolve(Scope, new QualifiedName("Total")).Single());

            // Removal unregisters the name, and undoing the removal registers it again.
            Run("remove", () => element.Remove());
            Assert.Empty(_definition.Resolve(Scope, new QualifiedName("Total")));

            _manager.RollbackLastCommittedUserTransaction();
            Assert.Same(element, _definition.Resolve(Scope, new QualifiedName("Total")).Single());
        }

        [Fact]
        public void TheBranchOfANameAtTheRootIsTheRootAndEmptyIsNeverTrimmed()
        {
            // Parsing ":Tests" gives a name whose branch is the very instance QualifiedName.Root.
            Assert.Same(QualifiedName.Root, QualifiedName.Parse(":Tests").Branch);
            QualifiedName rest;
            // Trimming a prefix off the empty name reports failure rather than returning a
            // remainder.
            Assert.False(QualifiedName.Empty.TryTrim(new QualifiedName("Tests"), out rest));
        }
    }
}
