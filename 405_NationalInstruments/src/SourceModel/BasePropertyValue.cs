namespace NationalInstruments.SourceModel
{
    /// <summary>
    ///  Stores a value for a specific PropertyValueSource (Default, Implicit, Explicit)
    /// </summary>
    public class BasePropertyValue : PropertyValue
    {
        /// <summary>
        /// Holds the value directly; no change notification happens beyond PropertyValue's own.
        /// </summary>
        private object _value;
        private PropertyValueSource _valueSource;

        /// <summary>
        /// Constructs a BasePropertyValue
        /// </summary>
        /// <param name="parent">The parent <see cref="PropertyEntry"/> that this BasePropertyValue is a value for.</param>
        /// <param name="value">Contained value</param>
        /// <param name="valueSource">The PropertyValueSource the value comes from: Default, Implicit or Explicit</param>
        public BasePropertyValue(PropertyEntry parent, object value, PropertyValueSource valueSource) : base(parent)
        {
            _value = value;
            _valueSource = valueSource;
        }

        /// <inheritdoc />
        protected override object GetValueCore()
        {
            return _value;
        }

        /// <inheritdoc />
        protected override void SetValueCore(object value)
        {
            _value = value;
        }

        /// <inheritdoc />
        public override bool IsMixed
        {
            // A single stored value is never mixed nor a collection.
            get { return false; }
        }

        /// <inheritdoc />
        public override PropertyValueSource PropertyValueSource
        {
            get { return _valueSource; }
        }

        /// <inheritdoc />
        public override bool IsCollection
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override PropertyValueCollection Collection
        {
            get { return null; }
        }
    }
}
