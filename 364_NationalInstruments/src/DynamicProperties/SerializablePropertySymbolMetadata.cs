namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Contains property symbol metadata relating to if and how the property is marked up in XML.
    /// </summary>
    public class SerializablePropertySymbolMetadata : PropertySymbolMetadata
    {
        /// <summary>
        /// May stay null until Merge copies in the serializer from the base metadata.
        /// </summary>
        private IPropertySerializer _serializer;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializablePropertySymbolMetadata"/> class.
        /// </summary>
        public SerializablePropertySymbolMetadata()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializablePropertySymbolMetadata"/> class.
        /// </summary>
        /// <param name="serializer">The serializer of the property.</param>
        public SerializablePropertySymbolMetadata(IPropertySerializer serializer)
        {
            _serializer = serializer;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializablePropertySymbolMetadata"/> class.
        /// </summary>
        /// <param name="attributes">The attributes.</param>
        public SerializablePropertySymbolMetadata(PropertySymbolAttributes attributes)
            : base(attributes)
        {
        }

        /// <summary>
        /// Construct with just a default value.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        public SerializablePropertySymbolMetadata(object defaultValue) : base(defaultValue)
        {
        }

        /// <summary>
        /// Construct with just a default value callback.
        /// </summary>
        /// <param name="defaultValueCallback">The default value callback.</param>
        public SerializablePropertySymbolMetadata(GetDefaultValueCallback defaultValueCallback) : base(defaultValueCallback)
        {
        }

        /// <summary>
        /// Construct with just a changed callback.
        /// </summary>
        /// <param name="changedCallback">The changed callback.</param>
        public SerializablePropertySymbolMetadata(PropertyChangedCallback changedCallback) : base(changedCallback)
        {
        }

        /// <summary>
        /// Construct with attributes, default value, and serializer.
        /// </summary>
        /// <param name="attributes">The attributes</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="serializer">The serializer.</param>
        public SerializablePropertySymbolMetadata(PropertySymbolAttributes attributes, object defaultValue, IPropertySerializer serializer) : base(attributes, null, null, null, defaultValue)
        {
            _serializer = serializer;
        }

        /// <summary>
        /// Construct with attributes, default value callback and serializer.
        /// </summary>
        /// <param name="attributes">The attributes</param>
        /// <param name="defaultValueCallback">The default value callback.</param>
        /// <param name="serializer">The serializer.</param>
        public SerializablePropertySymbolMetadata(PropertySymbolAttributes attributes, GetDefaultValueCallback defaultValueCallback, IPropertySerializer serializer) : base(attributes, null, null, null, defaultValueCallback)
        {
            _serializer = serializer;
        }

        /// <summary>
        /// Construct with attributes, change callback, and default value.
        /// </summary>
        /// <param name="attributes">The attributes.</param>
        /// <param name="changedCallback">The changed callback.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="serializer">The serializer.</param>
        public SerializablePropertySymbolMetadata(PropertySymbolAttributes attributes, PropertyChangedCallback changedCallback, object defaultValue, IPropertySerializer serializer) : base(attributes, changedCallback, defaultValue)
        {
            _serializer = serializer;
        }

        /// <summary>
        /// Construct with attributes, change callback, and default value callback.
        /// </summary>
        /// <param name="attributes">The attributes</param>
        /// <param name="changedCallback">The changed callback.</param>
        /// <param name="defaultValueCallback">The default value callback.</param>
        /// <param name="serializer">The serializer.</param>
        public SerializablePropertySymbolMetadata(PropertySymbolAttributes attributes, PropertyChangedCallback changedCallback, GetDefaultValueCallback defaultValueCallback, IPropertySerializer serializer) : base(attributes, changedCallback, defaultValueCallback)
        {
            _serializer = serializer;
        }

        /// <summary>
        /// Gets the serializer.
        /// </summary>
        public IPropertySerializer Serializer { get => _serializer; }

        /// <inheritdoc/>
        protected internal override void Merge(PropertySymbolMetadata baseMetadata, PropertySymbol symbol)
        {
            // Base merge runs first, so the inherited XML settings are in place before they are
            // compared below.
            base.Merge(baseMetadata, symbol);
            var serializablebaseMetadata = baseMetadata as SerializablePropertySymbolMetadata;
            if (serializablebaseMetadata != null)
            {
                // The base is expected to have been merged already, so its serializer is set.
                Core.Log.AssertIsNotNull(0xC6C9C783, serializablebaseMetadata._serializer, "base metadata should always have serializer.");
                VerifyNewSerializationSettings(serializablebaseMetadata);
                // A serializer set for this type wins; otherwise the base one is inherited.
                _serializer = _serializer ?? serializablebaseMetadata._serializer;
            }
        }

        /// <summary>
        /// Changing ValueAsXmlText or CustomSubTree for a derived type is allowed only together
        /// with a different serializer. Otherwise the serializer would write a format that no
        /// longer matches those settings.
        /// </summary>
        private void VerifyNewSerializationSettings(SerializablePropertySymbolMetadata baseMetadata)
        {
            var serializerIsChanged = _serializer != null && _serializer != baseMetadata._serializer;
            if (((ValueAsXmlText != baseMetadata.ValueAsXmlText) ||
                 (CustomSubTree != baseMetadata.CustomSubTree)) &&
                !serializerIsChanged)
            {
                throw new System.InvalidOperationException("Serialization attributes cannot be changed without changing the serializer.");
            }
        }
    }
}
