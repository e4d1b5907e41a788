using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A wrapper around a ReadonlyListModel PropertyValue that fires NotifyCollectionChanged events so that
    /// the ListModelPropertyEditor can pick them up.
    /// </summary>
    public class ListModelPropertyValueCollection : PropertyValueCollection
    {
        /// <summary>
        /// Holds no items itself. Every read and write goes to the parent value, so Count and the
        /// indexer always reflect its current Values.
        /// </summary>
        readonly ReadOnlyListModelPropertyValue _parentValue;

        public ListModelPropertyValueCollection(ReadOnlyListModelPropertyValue value) : base(value)
        {
            _parentValue = value;
        }
        

        /// <summary>
        /// Gets or sets a value in the collection.
        /// </summary>
        public override object this[int index]
        {
            get
            {
                return _parentValue.Values[index];
            }
            set
            {
                // ReplaceElement takes the value first and the index second.
                _parentValue.ReplaceElement(value, index);
            }
        }

        /// <summary>
        /// Removes a value at a given index.
        /// </summary>
        public override void RemoveAt(int index)
        {
            _parentValue.RemoveAt(index);
        }

        /// <summary>
        /// Add a value to the property collection.
        /// </summary>
        /// <param name="item">Item to add.</param>
        public override void Add(object item)
        {
            _parentValue.AddElement(item);
        }

        /// <summary>
        /// The number of elements in the collection.
        /// </summary>
        public override int Count
        {
            get
            {
                return _parentValue.Values.Count;
            }
        }
        
        /// <summary>
        /// IEnumerable pass through.
        /// </summary>
        public override IEnumerator<object> GetEnumerator()
        {
            return _parentValue.Values.Cast<object>().GetEnumerator();
        }

        /// <summary>
        /// None of the overrides raise a notification, so change events reach the editor only when
        /// they are relayed through this method.
        /// </summary>
        internal void ForwardCollectionChange(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChanged(e);
        }
    }
}
