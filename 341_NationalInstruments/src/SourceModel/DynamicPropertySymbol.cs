using System;
using System.Xml.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A non-generic serializable dynamic property symbol with an equality comparer.
    /// </summary>
    [StableApi(StableApiTargets.CustomManagedExtension | StableApiTargets.ClientApplication | StableApiTargets.ExplicitCreation, ConsumptionMechanism = StableApiConsumptionMechanism.ClassInstance | StableApiConsumptionMechanism.Inheritance)]
    public class DynamicPropertySymbol : SerializablePropertySymbol
    {
        /// <summary>
        /// Gets whether this property symbol is marked as semantic.
        /// </summary>
        /// <remarks>
        /// It is important that non-semantic values never be semantically meaningful.
        /// Non-semantic values may be removed or disregarded wherever possible,
        /// such as when serializing with a target framework or computing a fingerprint.
        /// </remarks>
        public bool IsSemantic
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether this dynamic property symbol is sealed.
        /// </summary>
        /// <remarks>
        /// Sealed dynamic properties prevent merging of diagram data with elements. It also prevents users from removing the property.
        /// External tools may also use this information in determining the source element type against which the dynamic properties are compiled.
        /// </remarks>
        public bool IsSealed
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether this dynamic property symbol provides a default value through <see cref="IEditingEnvironment.ServiceProvider"/> + <see cref="IDynamicPropertyValueService"/>.
        /// </summary>
        public bool ProvidesDefaultValue
        {
            get;
            private set;
        }

        /// <summary>
        /// The equality comparer used by this symbol.
        /// </summary>
        public System.Collections.IEqualityComparer EqualityComparer
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates a dynamic property symbol of the specified value type for System Model contents.
        /// </summary>
        /// <param name="localName">The name of the dynamic property. This must be unique for each symbol.</param>
        /// <param name="ns">The namespace for the symbol.</param>
        /// <returns>A builder that can be used to specify symbol attributes and create it.</returns>
        public static DynamicPropertySymbolBuilder<T> CreateBuilder<T>(string localName, XNamespace ns)
        {
            // Only the local name is checked for null or empty, yet ArgumentNullException is
            // thrown for both. The full name is ns + localName, so the same local name in two
            // namespaces gives two distinct symbols.
            if (string.IsNullOrEmpty(localName))
            {
                throw new ArgumentNullException("localName");
            }
            if (ns == null)
            {
                throw new ArgumentNullException("ns");
            }
            // The builder keeps the combined XName. Nothing is validated again when ToSymbol runs.
            return new DynamicPropertySymbol<T>.Builder(ns + localName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicPropertySymbol"/> class.
        /// </summary>
        /// <param name="name">The name for the dynamic property symbol.</param>
        /// <param name="defaultValue">The default value for the dynamic property symbol.</param>
        /// <param name="valueType">The type of the dynamic property symbol's value.</param>
        /// <param name="serializer">The serializer for the dynamic property symbol, or null to not use a serializer.</param>
        /// <param name="attributes">Property-based attributes for the serialized property symbol.</param>
        /// <param name="ownerType">The type of the owner of this property symbol.</param>
        /// <param name="dynamicAttributes">Dynamic-based attributes for the serialized property symbol.</param>
        /// <param name="equalityComparer">An equality comparer that can be used to determine if two values are equal.</param>
        /// <param name="displayName">The display name for the property symbol.</param>
        protected DynamicPropertySymbol(
            XName name,
            object defaultValue,
            Type valueType,
            Type ownerType,
            IElementPropertySerializer serializer,
            PropertySymbolAttributes attributes,
            DynamicPropertySymbolAttributes dynamicAttributes,
            System.Collections.IEqualityComparer equalityComparer,
            string displayName)
            : base(
                name,
                defaultValue,
                valueType,
                ownerType,
                attributes,
                serializer == null ? null : new DynamicPropertySerializerProxy(serializer, equalityComparer),
                displayName)
        {
            // The flags are decoded once here and stored as plain bools, so later changes to the
            // attribute value have no effect on the symbol.
            Initialize(dynamicAttributes);
            EqualityComparer = equalityComparer;
        }

        private void Initialize(DynamicPropertySymbolAttributes dynamicAttributes)
        {
            // NonSemantic is inverted, so a symbol is semantic unless a caller opts out. Sealed
            // and ProvidesDefaultValue are opt-in.
            IsSemantic = (dynamicAttributes & DynamicPropertySymbolAttributes.NonSemantic) == 0;
            IsSealed = (dynamicAttributes & DynamicPropertySymbolAttributes.Sealed) != 0;
            ProvidesDefaultValue = (dynamicAttributes & DynamicPropertySymbolAttributes.ProvidesDefaultValue) != 0;
        }
    }

    /// <summary>
    /// A typed dynamic property symbol; symbols created by its builder have an owner type of SystemModelContent.
    /// </summary>
    /// <typeparam name="T">The type of the dynamic property, which is used as the type of the default value.</typeparam>
    [StableApi(StableApiTargets.CustomManagedExtension | StableApiTargets.ClientApplication | StableApiTargets.ExplicitCreation, ConsumptionMechanism = StableApiConsumptionMechanism.ClassInstance | StableApiConsumptionMechanism.Inheritance)]
    public class DynamicPropertySymbol<T> : DynamicPropertySymbol
    {
        /// <summary>
        /// Constructor is protected.
        /// </summary>
        /// <param name="name">The name for the dynamic property symbol.</param>
        /// <param name="defaultValue">The default value for the dynamic property symbol.</param>
        /// <param name="ownerType">The owner type for the dynamic property symbol.</param>
        /// <param name="serializer">The serializer used for loading the dynamic property symbol.</param>
        /// <param name="attributes">Property-based attributes for the dynamic property symbol.</param>
        /// <param name="dynamicAttributes">Dynamic-specific attributes for the dynamic property symbol.</param>
        /// <param name="equalityComparer">An optional system model equality comparer.</param>
        /// <param name="displayName">The display name for the dynamic property symbol. Pass null to use the name of symbol instead.</param>
        protected DynamicPropertySymbol(XName name, T defaultValue, Type ownerType, IElementPropertySerializer serializer,
            PropertySymbolAttributes attributes, DynamicPropertySymbolAttributes dynamicAttributes,
            System.Collections.IEqualityComparer equalityComparer, string displayName)
            : base(
                name,
                defaultValue,
                typeof(T),
                ownerType,
                serializer,
                attributes,
                dynamicAttributes,
                equalityComparer ?? System.Collections.Generic.EqualityComparer<T>.Default,
                displayName)
        {
        }

        /// <summary>
        /// Each call to ToSymbol builds a new symbol from the current field values. The fields are
        /// not reset afterwards, so attributes added by ToSymbol stay set for later builds from the
        /// same builder.
        /// </summary>
        internal sealed class Builder : DynamicPropertySymbolBuilder<T>
        {
            private readonly XName _name;
            private string _displayName;
            private DynamicPropertySymbolAttributes _dynamicPropertyAttributes;
            private PropertySymbolAttributes _propertyAttributes;
            private T _defaultValue;
            private ISystemModelPropertyObserver _observer;
            private System.Collections.IEqualityComparer _equalityComparer;
            /// <summary>
            /// The default is the NullSerializer sentinel rather than null. This lets ToSymbol tell
            /// "no serializer chosen" apart by reference equality.
            /// </summary>
            private IElementPropertySerializer _serializer = PropertySerializers.NullSerializer;
            private System.Collections.Generic.List<Action<DynamicPropertySymbol<T>>> _postBuildActions;

            public Builder(XName name)
            {
                _name = name;
            }

            #region public API

            public override DynamicPropertySymbolBuilder<T> WithDisplayName(string displayName)
            {
                _displayName = displayName;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> WithDefaultValue(T defaultValue)
            {
                // Setting a default value always turns on ProvidesDefaultValue, even when the
                // value equals default(T). No builder method turns the flag off again.
                _dynamicPropertyAttributes |= DynamicPropertySymbolAttributes.ProvidesDefaultValue;
                _defaultValue = defaultValue;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> WithSerializer(IElementPropertySerializer serializer)
            {
                // Passing null here skips the NullSerializer check in ToSymbol, so the symbol is
                // not forced NonPersistent.
                _serializer = serializer;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> AsSealed()
            {
                _dynamicPropertyAttributes |= DynamicPropertySymbolAttributes.Sealed;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> AsNonSemantic()
            {
                _dynamicPropertyAttributes |= DynamicPropertySymbolAttributes.NonSemantic;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> AsNonPersistent()
            {
                _propertyAttributes |= PropertySymbolAttributes.NonPersistent;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> AsNonCopyable()
            {
                _propertyAttributes |= PropertySymbolAttributes.NonCopyable;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> WithEqualityComparer(System.Collections.IEqualityComparer equalityComparer)
            {
                _equalityComparer = equalityComparer;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> WithObserver(ISystemModelPropertyObserver observer)
            {
                _observer = observer;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> WithPropertyAttributes(PropertySymbolAttributes propertyAttributes)
            {
                // This replaces all property attributes, so it wipes out any earlier
                // AsNonPersistent or AsNonCopyable. Call it before those methods, not after.
                _propertyAttributes = propertyAttributes;
                return this;
            }

            public override DynamicPropertySymbolBuilder<T> WithPostBuildAction(Action<DynamicPropertySymbol<T>> customBuildStep)
            {
                // The list is created lazily, so builders without post-build actions allocate
                // nothing. ToSymbol has to cope with the list being null.
                if (_postBuildActions == null)
                {
                    _postBuildActions = new System.Collections.Generic.List<Action<DynamicPropertySymbol<T>>>();
                }
                _postBuildActions.Add(customBuildStep);
                return this;
            }

            public override DynamicPropertySymbol<T> ToSymbol()
            {
                // A symbol without a real serializer is always marked NonPersistent, because
                // nothing could be written for it. This edits the builder field, so the flag
                // remains for any later ToSymbol call.
                if (_serializer == PropertySerializers.NullSerializer)
                {
                    _propertyAttributes |= PropertySymbolAttributes.NonPersistent;
                }

                // Symbols from this builder are always owned by SystemModelContent. The owner type
                // cannot be configured.
                Type ownerType = typeof(SystemModelContent);
                // A non-null observer is the only thing that chooses the observable subclass. A
                // null equality comparer falls back to EqualityComparer<T>.Default in the base
                // constructor.
                DynamicPropertySymbol<T> symbol = _observer != null
                    ? new ObservableDynamicPropertySymbol<T>(_name, _defaultValue, ownerType, _serializer, _propertyAttributes, _dynamicPropertyAttributes, _equalityComparer, _displayName, _observer)
                    : new DynamicPropertySymbol<T>(_name, _defaultValue, ownerType, _serializer, _propertyAttributes, _dynamicPropertyAttributes, _equalityComparer, _displayName);

                // Post-build actions run in the order they were added, after the symbol is fully
                // constructed. They run again on every ToSymbol call.
                foreach (var postBuildAction in _postBuildActions.ToSafeEnumerable())
                {
                    postBuildAction(symbol);
                }
                return symbol;
            }

            #endregion
        }
    }
}
