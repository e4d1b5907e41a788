using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Allows user to view multiple properties in a mixed state and edit
    /// these properties at the same time.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "The rule requires the non-existent English word \"Multipropertyvalue\" due to the inability to read our CamelCase between multiple words.")]
    public class MultiPropertyValue : PropertyValue, IEqualityComparer<PropertyValue>
    {
        private object _value;
        private bool _isMixed;
        private PropertyValueSource _source;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="entry">The <see cref="PropertyEntry"/> that corresponds to this value.</param>
        /// <param name="values">The <see cref="PropertyValue"/>s that should be mixed into this property value.</param>
        public MultiPropertyValue(PropertyEntry entry, IEnumerable<PropertyValue> values)
            : base(entry)
        {
            // values is enumerated several times, by Distinct, Count, First and foreach, so it
            // must yield the same items on every pass. An empty sequence makes First in
            // AccumulateSources throw.
            AccumulateValues(values);
            AccumulateSources(values);
        }

        internal void Refresh(IEnumerable<PropertyValue> values)
        {
            AccumulateValues(values);
            AccumulateSources(values);

            // Notifications are raised only after both value and source are recomputed, so
            // listeners see a consistent state.
            NotifyPropertyChanged("Value");
            NotifyPropertyChanged("IsMixed");
            NotifyPropertyChanged("PropertyValueSource");
        }

        private void AccumulateSources(IEnumerable<PropertyValue> values)
        {
            // Sources are OR-combined as flags, so the result holds every source present among the
            // values.
            _source = values.First().PropertyValueSource;
            foreach (var value in values)
            {
                _source |= value.PropertyValueSource;
            }
        }

        private void AccumulateValues(IEnumerable<PropertyValue> values)
        {
            // Uses this instance as the comparer, so values are compared with object.Equals on
            // Value. For example, values 3 and 3 give not mixed with Value 3, while 3 and 4 give
            // mixed with Value null.
            var distinct = values.Distinct(this);
            var distinctCount = distinct.Count();
            if (distinctCount == 1)
            {
                _isMixed = false;
                _value = distinct.First().Value;
            }
            else
            {
                _isMixed = true;
                _value = null;
            }
        }

        /// <summary>
        /// Gets the value of this editor.
        /// </summary>
        protected override object GetValueCore()
        {
            return _value;
        }

        /// <summary>
        /// Set the <see cref="PropertyValue.Value"/> of this editor.
        /// </summary>
        protected override void SetValueCore(object value)
        {
            // A value set here applies to every selected object alike, so the mixed state is
            // cleared and announced.
            _value = value;
            if (_isMixed)
            {
                _isMixed = false;
                NotifyPropertyChanged("IsMixed");
            }
        }

        /// <summary>
        /// Gets a value indiciating if this property value is mixed.
        /// The property value is mixed if the combined values differ.
        /// </summary>
        public override bool IsMixed
        {
            get { return _isMixed; }
        }

        /// <summary>
        /// Gets a value that indicates where this property value comes from.
        /// </summary>
        public override PropertyValueSource PropertyValueSource
        {
            get { return _source; }
        }

        /// <summary>
        /// Gets a value that indicates if this value is a collection.
        /// </summary>
        public override bool IsCollection
        {
            get { return false; }
        }

        /// <summary>
        /// PropertyValueCollection will always be null.
        /// </summary>
        public override PropertyValueCollection Collection
        {
            get { return null; }
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type <paramref name="PropertyValue"/>
        /// to compare.</param>
        /// <param name="y">The second object of type <paramref name="PropertyValue"/>
        /// to compare.</param>
        public bool Equals(PropertyValue x, PropertyValue y)
        {
            return object.Equals(x.Value, y.Value);
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The <see cref="PropertyValue"/> for which a hash code is 
        /// to be returned.</param>
        public int GetHashCode(PropertyValue obj)
        {
            // Null hashes to 0, in keeping with Equals treating two null values as equal.
            if (obj.Value == null)
                return 0;
            return obj.Value.GetHashCode();
        }
    }
}
