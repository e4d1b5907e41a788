/*
 * Checks the property values. Setting BasePropertyValue.Value raises PropertyChanged on every
 * assignment, even when the value is the same, and the value's source stays as given to the
 * constructor. A PropertyValueCollection subclass raises CollectionChanged through
 * NotifyCollectionChanged. Enumerating it through the generic and the non-generic IEnumerable must
 * give the same items.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.SourceModel.PropertyEditing.Tests
{
    public class PropertyValueTests
    {
        /// <summary>
        /// A list-backed collection. Add and RemoveAt raise the change events themselves, since the
        /// base class raises them only through NotifyCollectionChanged.
        /// </summary>
        private sealed class ListCollection : PropertyValueCollection
        {
            private readonly List<object> _items = new List<object>();

            public ListCollection(PropertyValue parent)
                : base(parent)
            {
            }

            public override object this[int index]
            {
                get { return _items[index]; }
                set { _items[index] = value; }
            }

            public override int Count
            {
                get { return _items.Count; }
            }

            public override void Add(object item)
            {
                _items.Add(item);
                // The new item sits at the old count: after adding a second item, its index is 2 -
                // 1 = 1.
                NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, _items.Count - 1));
            }

            public override void RemoveAt(int index)
            {
                // The item is read before removal, so the Remove event can carry it and its former
                // index.
                var item = _items[index];
                _items.RemoveAt(index);
                NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            }

            public override IEnumerator<object> GetEnumerator()
            {
                return _items.GetEnumerator();
            }
        }

        [Fact]
        public void BaseValue_SetStoresThenNotifiesEveryTime_SourceStaysFixed()
        {
            var entry = new CollectionPropertyEntry(new List<int>(), "Items", "Items", "Misc");
            // The value starts at 1 with source Binding; assigning Value does not change the
            // source.
            var value = new BasePropertyValue(entry, 1, PropertyValueSource.Binding);
            var seen = new List<object>();
            value.PropertyChanged += (s, e) =>
            {
                Assert.Equal("Value", e.PropertyName);
                seen.Add(((PropertyValue)s).Value);
            };

            value.Value = 2;
            value.Value = 2;

            // Both assignments of 2 were reported, so there is no check that the value changed.
            Assert.Equal(new object[] { 2, 2 }, seen);
            Assert.Equal(PropertyValueSource.Binding, value.PropertyValueSource);
        }

        [Fact]
        public void Collection_RaisesCollectionChanged_AndBothEnumeratorsAgree()
        {
            // No entry and no starting value are needed for a value that only parents a
            // collection.
            var value = new BasePropertyValue(null, null, PropertyValueSource.LocalValue);
            var collection = new ListCollection(value);
            var actions = new List<NotifyCollectionChangedAction>();

            collection.Add("a");
            // Subscribing after "a" is added means only the add of "b" and the removal are
            // recorded.
            collection.CollectionChanged += (s, e) => actions.Add(e.Action);
            collection.Add("b");
            collection.RemoveAt(0);

            Assert.Equal(new List<NotifyCollectionChangedAction> { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove }, actions);
            var untyped = new List<object>();
            // The cast makes foreach use the non-generic enumerator. After adding "a" and "b" and
            // removing index 0, both enumerators must yield only "b".
            foreach (var item in (System.Collections.IEnumerable)collection)
            {
                untyped.Add(item);
            }

            Assert.Equal(collection, untyped);
        }
    }
}
