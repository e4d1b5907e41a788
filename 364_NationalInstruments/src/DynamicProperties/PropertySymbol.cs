using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Identifies a dynamic property: its name, value type, owning type and the metadata each owner
    /// type gives it. A type without metadata of its own uses that of its nearest base type.
    /// </summary>
    public class PropertySymbol
    {
        /// <summary>
        /// The prefix of the XML element that holds the value of a property in a persisted model.
        /// </summary>
        public const string NestedXmlElementPrefix = "p.";

        /// <summary>
        /// Stands for a value that was never set.
        /// </summary>
        public static readonly object UnsetValue = PlatformDependencyProperty.UnsetValue;

        private readonly Dictionary<Type, PropertySymbolMetadata> _metadata = new Dictionary<Type, PropertySymbolMetadata>();

        public PropertySymbol(XName name, Type valueType, Type owningType, string displayName, PropertySymbolMetadata metadata)
        {
            FullyQualifiedName = name;
            ValueType = valueType;
            OwningType = owningType;
            DisplayName = displayName;
            DefaultMetadata = metadata ?? CreateDefaultMetadata();
            if (owningType != null)
            {
                _metadata[owningType] = DefaultMetadata;
            }
        }

        /// <summary>
        /// Creates a symbol with its default value and attributes; its display name is its local name.
        /// </summary>
        public PropertySymbol(XName name, object defaultValue, Type valueType, Type owningType, PropertySymbolAttributes attributes)
            : this(name, valueType, owningType, name.LocalName, new PropertySymbolMetadata(attributes, defaultValue))
        {
        }

        /// <summary>
        /// Creates a symbol of a property that no type owns, of any value type, with its default value and no attributes.
        /// </summary>
        public PropertySymbol(XName name, object defaultValue)
            : this(name, defaultValue, typeof(object), null, PropertySymbolAttributes.None)
        {
        }

        public XName FullyQualifiedName { get; }

        /// <summary>
        /// The local name of the property.
        /// </summary>
        public string Name => FullyQualifiedName.LocalName;

        public Type ValueType { get; }

        public Type OwningType { get; }

        public string DisplayName { get; }

        /// <summary>
        /// The metadata the symbol was declared with.
        /// </summary>
        public PropertySymbolMetadata DefaultMetadata { get; }

        /// <summary>
        /// Gets the metadata for an owner: that of its type, or the owning type's when there is no owner.
        /// </summary>
        public PropertySymbolMetadata GetMetadata(object owner)
        {
            return GetMetadata(owner?.GetType() ?? OwningType);
        }

        /// <summary>
        /// The metadata of the property for the owner type.
        /// </summary>
        public PropertySymbolMetadata GetMetadata(Type forType)
        {
            return GetMetadata(forType, false);
        }

        /// <summary>
        /// The metadata of the property for the owner type; <paramref name="seal"/> seals it against
        /// later overrides.
        /// </summary>
        public PropertySymbolMetadata GetMetadata(Type forType, bool seal)
        {
            PropertySymbolMetadata metadata;
            lock (_metadata)
            {
                metadata = FindMetadata(forType);
            }
            if (seal && !_overridableMetadata)
            {
                metadata.WeaklySeal();
            }
            return metadata;
        }

        private bool _overridableMetadata;

        /// <summary>
        /// Keeps the metadata of the property open to overrides by derived types after it is read (reading it no longer
        /// seals it).
        /// </summary>
        /// <returns>The symbol.</returns>
        public PropertySymbol WithOverridableMetadata()
        {
            _overridableMetadata = true;
            return this;
        }

        /// <summary>
        /// Gives the property other metadata for the type and the types derived from it; what the new
        /// metadata leaves out is taken from the metadata of the base type.
        /// </summary>
        public void OverrideMetadata(PropertySymbolMetadata metadata, Type forType)
        {
            lock (_metadata)
            {
                metadata.Merge(FindMetadata(forType.BaseType), this);
                _metadata[forType] = metadata;
            }
        }

        /// <summary>
        /// Gets the attributes of the property's metadata for the type (259's distribution outputs pick their symbols by them).
        /// </summary>
        public PropertySymbolAttributes GetAttributes(Type forType) => GetMetadata(forType).Attributes;

        /// <summary>
        /// Gives the property, for the type and the types derived from it, the attributes of its metadata there with
        /// some set and others cleared; a serializable property's metadata stays serializable (its serializer inherited).
        /// </summary>
        public void OverrideMetadataAttributes(PropertySymbolAttributes set, PropertySymbolAttributes clear, Type forType)
        {
            var attributes = (GetMetadata(forType).Attributes | set) & ~clear;
            OverrideMetadata(this is SerializablePropertySymbol ? new SerializablePropertySymbolMetadata(attributes) : new PropertySymbolMetadata(attributes), forType);
        }

        /// <summary>
        /// Makes the type an owner of the property, with the metadata it inherits.
        /// </summary>
        public PropertySymbol AddOwner(Type ownerType)
        {
            lock (_metadata)
            {
                if (!_metadata.ContainsKey(ownerType))
                {
                    _metadata[ownerType] = FindMetadata(ownerType);
                }
            }
            return this;
        }

        /// <summary>
        /// The default value of the property for the owner.
        /// </summary>
        public object GetDefaultValue(object owner)
        {
            var metadata = GetMetadata(owner?.GetType() ?? OwningType);
            return metadata.GetDefaultValue != null ? metadata.GetDefaultValue(owner) : metadata.DefaultValue;
        }

        /// <summary>
        /// Whether the property can be attached to the owner, which need not declare it.
        /// </summary>
        public bool GetSupportsAttachment(object owner)
        {
            return GetMetadata(owner?.GetType() ?? OwningType).SupportsAttachment;
        }

        /// <summary>
        /// Attaches a service to the metadata of the property for the type.
        /// </summary>
        public void AttachService(object service, Type forType)
        {
            ((IServiceAggregator)GetMetadata(forType)).AttachService(service);
        }

        protected virtual PropertySymbolMetadata CreateDefaultMetadata()
        {
            return new PropertySymbolMetadata();
        }

        public override string ToString()
        {
            return FullyQualifiedName.ToString();
        }

        private PropertySymbolMetadata FindMetadata(Type forType)
        {
            for (var type = forType; type != null; type = type.BaseType)
            {
                if (_metadata.TryGetValue(type, out var metadata))
                {
                    return metadata;
                }
            }
            return DefaultMetadata;
        }
    }
}
