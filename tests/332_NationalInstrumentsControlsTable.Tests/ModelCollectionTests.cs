/*
 * Checks the change events BatchedNotifyingCollection raises for an add and for an indexer
 * replace. It also checks that a TreeManager emptied with Clear rebuilds its parent and child
 * links from PathData paths when AddItems is called.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using NationalInstruments.Controls.Tables.Model;
using Xunit;

namespace NationalInstruments.Controls.Tables.Tests
{
    /// <summary>
    /// The model's own collections: what the notifying collection tells its observers, and the tree built from row paths.
    /// </summary>
    public class ModelCollectionTests
    {
        [Fact]
        public void ObserversAreToldWhereEachChangeHappened()
        {
            // The initializer's three adds run before the handler is attached, so they aren't
            // recorded, and events starts with the later Add.
            var collection = new BatchedNotifyingCollection<string> { "a", "b", "c" };
            var events = new List<NotifyCollectionChangedEventArgs>();
            collection.CollectionChanged += (sender, e) => events.Add(e);

            // A second "a" is accepted and appended at index 3, after the three initial items.
            collection.Add("a");
            // Assigning through the indexer raises one Replace event that carries the old and new
            // item at index 1.
            collection[1] = "x";

            Assert.Equal(NotifyCollectionChangedAction.Add, events[0].Action);
            Assert.Equal(3, events[0].NewStartingIndex);
            Assert.Equal(NotifyCollectionChangedAction.Replace, events[1].Action);
            Assert.Equal(new[] { "b" }, events[1].OldItems);
            Assert.Equal(new[] { "x" }, events[1].NewItems);
            Assert.Equal(1, events[1].NewStartingIndex);
        }

        [Fact]
        public void ATreeIsRebuiltAfterItIsCleared()
        {
            var pathColumn = new PathColumn();
            var parent = new Part((pathColumn, new PathData(new[] { "a" }, "/")));
            var child = new Part((pathColumn, new PathData(new[] { "a", "b" }, "/")));
            // The path [a, b] extends [a], so child sits under parent. The tree starts out built
            // from both parts.
            var tree = new TreeManager<Part>(new PathColumnDescriptor(pathColumn), new[] { parent, child });

            tree.Clear();
            tree.AddItems(new[] { parent, child });

            Assert.Equal(new[] { parent }, tree.Roots);
            Assert.Equal(new[] { child }, tree.GetChildren(parent));
        }
    }
}
