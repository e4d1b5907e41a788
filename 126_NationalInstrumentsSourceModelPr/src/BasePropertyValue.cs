using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Specifies a basic <see cref="PropertyValue"/> type.
    /// </summary>
    public class BasePropertyValue : PropertyValue
    {
        private object _value;
        private PropertyValueSource _valueSource;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">
        /// The parent <see cref="PropertyEntry"/>.
        /// </param>
        /// <param name="value">
        /// The value of the property.
        /// </param>
        /// <param name="valueSource">
        /// The <see cref="PropertyValueSource"/> from where the value comes.
        /// </param>
        public BasePropertyValue(PropertyEntry parent, object value, PropertyValueSource valueSource)
            : base(parent)
        {
            _value = value;
            // The source is fixed here; setting Value later does not change PropertyValueSource.
            _valueSource = valueSource;
        }

        /// <inheritdoc/>
        protected override void SetValueCore(object value)
        {
            _value = value;
        }

        /// <inheritdoc/>
        protected override object GetValueCore()
        {
            return _value;
        }

        /// <inheritdoc/>
        public override bool IsMixed
        {
            // Holds a single value, so it is never mixed.
            get { return false; }
        }

        /// <inheritdoc/>
        public override PropertyValueSource PropertyValueSource
        {
            get { return _valueSource; }
        }

        /// <inheritdoc/>
        public override bool IsCollection
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override PropertyValueCollection Collection
        {
            // IsCollection is always false, so there is never a collection to return.
            get { return null; }
        }
    }
}
