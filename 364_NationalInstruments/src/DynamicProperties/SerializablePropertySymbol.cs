/*
 * Defines a property symbol whose metadata carries an IPropertySerializer. The public constructors
 * differ only in which default-value and change-callback forms they accept. Each one builds a
 * SerializablePropertySymbolMetadata and passes it to the metadata constructor, which hands it to
 * the base and then checks the attachment rule. The GetSerializer overloads narrow from an owner
 * instance to its runtime type, then to the metadata resolved for that type, and read the
 * serializer from that metadata.
 */
using NationalInstruments.Core;
using System;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.XPath;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// A PropertySymbol that can be serialized to text.
    /// </summary>
    [DebuggerDisplay("SerializablePropertySymbol {" + nameof(Name) + "}")]
    public class SerializablePropertySymbol : PropertySymbol
    {
        /// <inheritdoc/>
        public SerializablePropertySymbol(XName name, object defaultValue, Type valueType, Type owningType, PropertySymbolAttributes attributes, IPropertySerializer serializer, string displayName)
            : this(name, valueType, owningType, displayName, new SerializablePropertySymbolMetadata(attributes, defaultValue, serializer))
        {
        }

        /// <inheritdoc/>
        public SerializablePropertySymbol(XName name, GetDefaultValueCallback defaultValueCallback, Type valueType, Type owningType, PropertySymbolAttributes attributes, IPropertySerializer serializer, string displayName)
            : this(name, valueType, owningType, displayName, new SerializablePropertySymbolMetadata(attributes, defaultValueCallback, serializer))
        {
        }

        /// <inheritdoc/>
        public SerializablePropertySymbol(XName name, object defaultValue, Type valueType, Type owningType, PropertySymbolAttributes attributes, IPropertySerializer serializer)
            : this(name, valueType, owningType, null, new SerializablePropertySymbolMetadata(attributes, defaultValue, serializer))
        {
        }

        /// <inheritdoc/>
        public SerializablePropertySymbol(XName name, GetDefaultValueCallback defaultValueCallback, Type valueType, Type owningType, PropertySymbolAttributes attributes, IPropertySerializer serializer)
            : this(name, valueType, owningType, null, new SerializablePropertySymbolMetadata(attributes, defaultValueCallback, serializer))
        {
        }

        /// <inheritdoc/>
        public SerializablePropertySymbol(XName name, PropertyChangedCallback changedCallback, object defaultValue, Type valueType, Type owningType, PropertySymbolAttributes attributes, IPropertySerializer serializer, string displayName)
            : this(name, valueType, owningType, displayName, new SerializablePropertySymbolMetadata(attributes, changedCallback, defaultValue, serializer))
        {
        }

        /// <inheritdoc/>
        public SerializablePropertySymbol(XName name, PropertyChangedCallback changedCallback, GetDefaultValueCallback defaultValueCallback, Type valueType, Type owningType, PropertySymbolAttributes attributes, IPropertySerializer serializer, string displayName)
            : this(name, valueType, owningType, displayName, new SerializablePropertySymbolMetadata(attributes, changedCallback, defaultValueCallback, serializer))
        {
        }

        /// <inheritdoc/>
        public SerializablePropertySymbol(XName name, Type valueType, Type owningType, string displayName, SerializablePropertySymbolMetadata metadata)
            : base(name, valueType, owningType, displayName, metadata)
        {
            // This runs after the base constructor, so FullyQualifiedName is already set from the
            // name. An attachable symbol whose name has no XML namespace is rejected, while a
            // symbol that does not support attachment may have no namespace.
            if (metadata.SupportsAttachment && string.IsNullOrEmpty(FullyQualifiedName.NamespaceName))
            {
                throw new ArgumentException("If you mark a PersistentPropertySymbol as supporting attachment, you must supply an XML namespace.", nameof(name));
            }
        }

        /// <summary>
        /// Gets the serializer that is associated with the owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns>The serializer.</returns>
        public IPropertySerializer GetSerializer(IParsable owner)
        {
            // Uses the runtime type of the owner, so metadata is looked up by the owner's actual
            // class rather than by the static type of the reference.
            return GetSerializer(owner.GetType());
        }

        /// <summary>
        /// Gets the serializer that is associated with the owner.
        /// </summary>
        /// <param name="ownerType">The owner.</param>
        /// <returns>The serializer.</returns>
        public IPropertySerializer GetSerializer(Type ownerType)
        {
            // GetMetadata comes from the base symbol, and whatever it returns must be
            // SerializablePropertySymbolMetadata or the check in the next overload fails.
            return GetSerializer(GetMetadata(ownerType));
        }

        /// <summary>
        /// Gets the serializer associated with this symbol and metadata.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <returns>The serializer.</returns>
        public IPropertySerializer GetSerializer(PropertySymbolMetadata metadata)
        {
            // The as cast yields null for metadata of any other class, which the verifier call
            // below reports.
            var serializableMetadata = metadata as SerializablePropertySymbolMetadata;
            Verifier.VerifyValueIsNotNull(serializableMetadata, "SerializablePropertySymbol should have SerializablePropertySymbolMetadata");
            // The serializer can still be null for metadata built without one, such as the
            // parameterless form from CreateDefaultMetadata, unless Merge has filled it in from
            // base metadata.
            return serializableMetadata.Serializer;
        }

        /// <inheritdoc/>
        protected override PropertySymbolMetadata CreateDefaultMetadata()
        {
            // Default metadata starts with no serializer; when Merge later runs against base
            // metadata, the null serializer is replaced by the base serializer.
            return new SerializablePropertySymbolMetadata();
        }
    }
}
