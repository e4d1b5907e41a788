namespace System.Windows.Data
{
    /// <summary>
    /// Attribute to identify the data types an <see cref="IValueConverter"/> converts
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ValueConversionAttribute : Attribute
    {
        private Type _sourceType;
        private Type _targetType; 
        private Type _parameterType;

        /// <summary>
        /// Initializes a new instance of ValueConversionAttribute
        /// </summary>
        /// <param name="sourceType">Type of source value</param>
        /// <param name="targetType">Type of target value</param>
        public ValueConversionAttribute(Type sourceType, Type targetType)
        {
            // Both types are required. ParameterType is the only optional part and may stay null.
            if (null == sourceType)
            {
                throw new ArgumentNullException("sourceType");
            }

            if (null == targetType)
            {
                throw new ArgumentNullException("targetType");
            }

            _sourceType = sourceType;
            _targetType = targetType;
        }

        /// <summary>
        /// Gets or sets ParameterType
        /// </summary>
        public Type ParameterType
        {
            get { return _parameterType; }
            set { _parameterType = value; }
        }

        /// <summary>
        /// Gets SourceType
        /// </summary>
        public Type SourceType
        {
            get { return _sourceType; }
        }

        /// <summary>
        /// Gets TargetType
        /// </summary>
        public Type TargetType
        {
            get { return _targetType; }
        }

        /// <summary>
        /// Overrides default GetHashCode implementation
        /// </summary>
        /// <returns>Hashcode for object</returns>
        public override int GetHashCode()
        {
            // The sum wraps silently on overflow in the default unchecked context. Swapping the
            // source and target types gives the same hash.
            return _sourceType.GetHashCode() + _targetType.GetHashCode();
        }
    }
}
