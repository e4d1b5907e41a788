using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Defines attributes on an NI Type. This used to be knwon as a Collection and internally, all of
    /// these names are kept as "Collection". However, to avoid confusion, we'll now call them
    /// "Refnum Attributes".
    /// </summary>
    [StableApi]
    public struct RefnumAttributes
    {
        /// <summary>
        /// The only state, so equality, hashing and ToString all depend on this one value; two
        /// instances with the same kind are interchangeable.
        /// </summary>
        private readonly RefnumOrTag _refnumOrTag;

        /// <summary>
        /// All types that are subtypes of Refnum must have this attribute
        /// </summary>
        public const string RefnumAttributeName = "NI_PlatformFramework_RefnumAttributes";

        /// <summary>
        /// Some refnums are UDRs (User Defined References). UDRs all have names like
        /// "MessageQueue.Producer.Refnum". Then there is a class name for them. For example,
        /// MessageQueue.Producer.Tag and MessageQueue.Producer.Refum are both in the "MessageQueue.Producer"
        /// UDR class. This class knows that refnums of the same UDR class can be worked with tags of other
        /// types in that class, and that a MessageQueue.Producer.Tag is an index to a MessageQueue.Producer.Refnum.
        /// There is a serialized attribute for the class on UDRs.
        /// </summary>
        public const string RefnumUdrClassName = "NI_UdrClass";

        /// <summary>
        /// Some refnums belong to a "UDR namespace", which is basically the file (*.LVLIB) that they
        /// are defined in. There is a serialized attribute for that.
        /// </summary>
        public const string RefnumUdrNamespace = "NI_UdrNamespace";

        /// <summary>
        /// All Event Registration refnums must have this attribute, used in serializing the events.
        /// </summary>
        private const string RefnumEventCode = "NI_EventCode";

        /// <summary>
        /// Event Registeration refnums should have this attribute optionally. This attribute means
        /// the filter event registeration should use it.
        /// </summary>
        public const string RefnumFilterEvent = "NI_FilterEvent";

        /// <summary>
        /// RefnumOrTag of an UDR Event type that contains this attribute should have separate Event Registeration events.
        /// If the attribute doesn't have this attribute, the Event Registeration node would need to use a Select Event Type input.
        /// </summary>
        public const string RefnumEventParameterIncludeInEventRegisterNode = "NI_IncludeInEventRegisterNode";

        // These define things about refnum event types to identify them as coming from UDRs
        // and what specific namespace.class.templateRefnum they need to match.
        private const string UdrEventRefnumOrTagAttribute = "NI.UdrEventRefnumOrTag";
        private const string UdrEventQualifiedNameAttribute = "NI.UdrEventQualifiedName";
        private const string UdrEventUdrNamespaceAttribute = "NI.UdrEventUdrNamespace";

        /// <summary>
        /// Constructs a new RefnumAttributes object
        /// </summary>
        /// <param name="refnumOrTag">Indicates whether the Refnum attribute refers to a Refnum or a Tag</param>
        public RefnumAttributes(RefnumOrTag refnumOrTag)
        {
            _refnumOrTag = refnumOrTag;
        }

        /// <summary>
        /// Yields a string that represents the current object.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        /// <seealso cref="M:System.Object.ToString"/>
        public override string ToString()
        {
            return _refnumOrTag.ToString();
        }

        /// <summary>
        /// Determines if this object and another are equal.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns><see langword="true"/> if the objects are equal; otherwise, <see langword="false"/>.</returns>
        /// <seealso cref="M:System.Object.Equals(System.Object)"/>
        public override bool Equals(object obj)
        {
            return (obj is RefnumAttributes) && this == (RefnumAttributes)obj;
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="M:System.Object.GetHashCode"/>
        public override int GetHashCode()
        {
            return _refnumOrTag.GetHashCode();
        }

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        /// <param name="this">This object.</param>
        /// <param name="other">The other object.</param>
        /// <returns><see langword="true"/> if the values are equal; otherwise, <see langword="false"/>.</returns>
        public static bool operator ==(RefnumAttributes @this, RefnumAttributes other)
        {
            return (@this._refnumOrTag == other._refnumOrTag);
        }

        /// <summary>
        /// Determines if two objects are not equal.
        /// </summary>
        /// <param name="this">This object.</param>
        /// <param name="other">The other object.</param>
        /// <returns><see langword="true"/> if the values are not equal; otherwise, <see langword="false"/>.</returns>
        public static bool operator !=(RefnumAttributes @this, RefnumAttributes other)
        {
            return !(@this == other);
        }

        /// <summary>
        /// Lenient lookup: the type's own attribute wins, and for a generic type only the first
        /// constraint is consulted, so conflicting constraints go unnoticed. Used by the Has...
        /// checks, which therefore can answer true where the Get... methods throw.
        /// </summary>
        static AttributeValue? GetAttributeValueByAttributeName(ValriTor dataType, string attributeName)
        {
            var value = dataType.TryGetAttributeValue(attributeName);
            if (!value.HasValue && dataType.IsGeneric())
            {
                // FirstOrDefault on a generic with no constraints gives a default ValriTor; the
                // lookup then runs against that rather than failing here.
                value = dataType.GetConstraints().FirstOrDefault().TryGetAttributeValue(attributeName);
            }

            return value;
        }

        /// <summary>
        /// Strict lookup: the type's own attribute wins; otherwise every constraint of a generic
        /// type must agree. Constraints without the attribute are ignored, so one constraint with
        /// it and others without still yields that value; two differing values yield null.
        /// </summary>
        static AttributeValue? GetAndValidateAttributeValueByAttributeName(ValriTor dataType, string attributeName)
        {
            var finalValue = dataType.TryGetAttributeValue(attributeName);
            if (finalValue.HasValue)
            {
                return finalValue;
            }
            if (dataType.IsGeneric())
            {
                List<AttributeValue?> distinctValues = dataType.GetConstraints()
                    .Select(c => c.TryGetAttributeValue(attributeName))
                    .Where(v => v.HasValue).Distinct().ToList();
                // Distinct compares AttributeValue instances, so the result is the single agreed
                // value, or null when constraints disagree or none has the attribute.
                return (distinctValues.Count == 1 ? distinctValues[0] : (AttributeValue?)null);
            }
            return (AttributeValue?)null;
        }

        /// <summary>
        /// Adds a refnum attribute to a type builder.
        /// </summary>
        /// <param name="typeBuilder">The type builder on which to apply the attributes.</param>
        /// <param name="refnumTypeEnum">Specifies whether the attribute applies to refnums or tags.</param>
        public static void AddRefnumAttributes(NIAttributedBaseBuilder typeBuilder, RefnumOrTag refnumTypeEnum)
        {
            RefnumAttributes attributes = new RefnumAttributes(refnumTypeEnum);
            typeBuilder.AddAttribute(RefnumAttributeName, attributes, persisted: true);
        }

        /// <summary>
        /// Adds a refnum attribute to a type.
        /// </summary>
        /// <param name="type">The type without refnum attributes to add attributes to.</param>
        /// <param name="refnumTypeEnum">Specifies whether the attribute applies to refnums or tags.</param>
        public static NIAttributedBuilder AddRefnumAttributes(ValriTor type, RefnumOrTag refnumTypeEnum)
        {
            RefnumAttributes attributes = new RefnumAttributes(refnumTypeEnum);
            return type.DefineAttributed(RefnumAttributeName, attributes, persisted: true);
        }

        /// <summary>
        /// Gets the refNumOrTag value of a type.
        /// </summary>
        /// <param name="dataType">The type with refnum attributes.</param>
        public static RefnumOrTag GetRefnumOrTag(ValriTor dataType)
        {
            // Uses the strict lookup, so a generic type with conflicting constraint values throws
            // here even though HasRefnumAttribute reports true for it.
            AttributeValue? refnumAttribute = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(dataType, RefnumAttributeName);
            if (refnumAttribute.HasValue)
            {
                return ((RefnumAttributes)refnumAttribute.Value.Value)._refnumOrTag;
            }
            else
            {
                throw new AttributeValueNotFoundException("DataType does not have the Refnum Attribute or has conflicting values for Refnum attributes");
            }
        }

        /// <summary>
        /// Determines whether the type has a refnum attribute.
        /// </summary>
        /// <param name="dataType">The type with refnum attributes.</param>
        public static bool HasRefnumAttribute(ValriTor dataType)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAttributeValueByAttributeName(dataType, RefnumAttributeName);
            return refnumAttribute.HasValue;
        }

        /// <summary>
        /// Determines whether the type is a refnum.
        /// </summary>
        /// <param name="dataType">The type with refnum attributes.</param>
        public static bool IsRefnum(ValriTor dataType)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(dataType, RefnumAttributeName);
            // A missing or conflicting attribute becomes null and the method answers false instead
            // of throwing.
            var refnumAttributes = (RefnumAttributes?)refnumAttribute?.Value;
            return refnumAttributes.HasValue && refnumAttributes.Value._refnumOrTag == RefnumOrTag.Refnum;
        }

        /// <summary>
        /// Determines whether the type is a tag.
        /// </summary>
        /// <param name="dataType">The type with refnum attributes.</param>
        public static bool IsTag(ValriTor dataType)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(dataType, RefnumAttributeName);
            var refnumAttributes = (RefnumAttributes?)refnumAttribute?.Value;
            return refnumAttributes.HasValue && refnumAttributes.Value._refnumOrTag == RefnumOrTag.Tag;
        }

        /// <summary>
        /// Determines whether the type is a tag refnum.
        /// </summary>
        /// <param name="dataType">The type with refnum attributes.</param>
        public static bool IsTagRefnum(ValriTor dataType)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(dataType, RefnumAttributeName);
            var refnumAttributes = (RefnumAttributes?)refnumAttribute?.Value;
            return refnumAttributes.HasValue && refnumAttributes.Value._refnumOrTag == RefnumOrTag.TagRefnum;
        }

        #region UDR Class Attribute
        /// <summary>
        /// Adds a refnum UDR Class name to a type builder 
        /// </summary>
        /// <param name="typeBuilder">The type builder on which to apply the attributes</param>
        /// <param name="refnumUdrClass">The name of the refnum collection</param>
        public static void AddRefnumUdrClass(NIAttributedBaseBuilder typeBuilder, string refnumUdrClass)
        {
            typeBuilder.AddAttribute(RefnumUdrClassName, refnumUdrClass, true);
        }

        /// <summary>
        /// Adds a refnum UDR Class nameto a type 
        /// </summary>
        /// <param name="type">The type without a refnum UDR Class name to add attributes to</param>
        /// <param name="refnumUdrClass">The name of the refnum UDR Class</param>
        public static NIAttributedBuilder AddRefnumUdrClass(ValriTor type, string refnumUdrClass)
        {
            return type.DefineAttributed(RefnumUdrClassName, (object)refnumUdrClass, true);
        }

        /// <summary>
        /// Gets the refnum UDR Class attribute name of a type
        /// </summary>
        /// <param name="dataType">The type with refnum attributes</param>
        public static string GetRefnumUdrClass(ValriTor dataType)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(dataType, RefnumUdrClassName);
            if (refnumAttribute.HasValue)
            {
                return (string)refnumAttribute.Value.Value;
            }
            else
            {
                throw new AttributeValueNotFoundException("DataType does not have the UDR class name attribute or has conflicting values for UDdrClassName attribute");
            }
        }

        /// <summary>
        /// Gets the refnum UDR Class attribute name of a type
        /// </summary>
        /// <param name="dataType">The type with refnum attributes</param>
        public static bool TryGetRefnumUdrClass(ValriTor dataType, out AttributeValue attributeValue)
        {
            AttributeValue? attribute = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(dataType, RefnumUdrClassName);
            if (attribute.HasValue)
            {
                attributeValue = attribute.Value;
                return true;
            }
            else
            {
                // The out value is a default AttributeValue on failure; callers must check the
                // return value before reading it.
                attributeValue = new AttributeValue();
                return false;
            }
        }

        /// <summary>
        /// Determines whether the type has a refnumy UDR Class attribute
        /// </summary>
        /// <param name="type">The type with refnum attributes</param>
        public static bool HasRefnumUdrClassAttribute(ValriTor type)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAttributeValueByAttributeName(type, RefnumUdrClassName);
            return refnumAttribute.HasValue;
        }
        #endregion

        #region UDR Namespace Attribute
        /// <summary>
        /// Adds the namespace attribute to a <see cref="NIAttributedBaseBuilder"/>.
        /// </summary>
        /// <param name="typeBuilder">The type builder to which to add the attribute.</param>
        /// <param name="refnumUdrNamespace">The namespace string to add.</param>
        public static void AddRefnumUdrNamespace(NIAttributedBaseBuilder typeBuilder, string refnumUdrNamespace)
        {
            typeBuilder.AddAttribute(RefnumUdrNamespace, refnumUdrNamespace, true);
        }

        /// <summary>
        /// Gets the namespace attribute value from a type.
        /// </summary>
        /// <param name="type">The type to whcih to add the attribute value.</param>
        /// <param name="refnumUdrNamespace">The namespace string to add.</param>
        public static NIAttributedBuilder AddRefnumUdrNamespace(ValriTor type, string refnumUdrNamespace)
        {
            return type.DefineAttributed(RefnumUdrNamespace, (object)refnumUdrNamespace, true);
        }

        /// <summary>
        /// Gets the refnum UDR Namespace attribute name of a type
        /// </summary>
        /// <param name="dataType">The type with refnum attributes</param>
        public static string GetRefnumUdrNamespace(ValriTor dataType)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(dataType, RefnumUdrNamespace);
            if (refnumAttribute.HasValue)
            {
                return (string)refnumAttribute.Value.Value;
            }
            else
            {
                throw new AttributeValueNotFoundException("DataType does not have the UdrNamespace Attribute or has conflicting values for UdrNamespace attribute");
            }
        }

        /// <summary>
        /// Gets the namespace attribute value from a type if there is a namespace attribute.
        /// </summary>
        /// <param name="dataType">The type from which to get the namespace attribute value.</param>
        /// <param name="attributeValue">When this method returns, contains the value of the namespace attribute, if found; <see langword="null"/> if the attribute is not present.</param>
        /// <returns><see langword="true"/> if the attribute exists and has a non-null value; otherwise, <see langword="false"/>.</returns>
        public static bool TryGetRefnumUdrNamespace(ValriTor dataType, out AttributeValue? attributeValue)
        {
            // Unlike TryGetRefnumUdrClass, this out value is nullable and is null on failure.
            attributeValue = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(dataType, RefnumUdrNamespace);
            return attributeValue.HasValue;
        }

        /// <summary>
        /// Gets a value indicating if a type has a namespace attribute.
        /// </summary>
        /// <param name="type">The type to check for the attribute.</param>
        /// <returns>true if the type has the attribute</returns>
        public static bool HasRefnumUdrNamespaceAttribute(ValriTor type)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAttributeValueByAttributeName(type, RefnumUdrNamespace);
            return refnumAttribute.HasValue;
        }
        #endregion

        #region Defaults

        /// <summary>
        /// Gives the answer about whether a type is in a certain UDR Namespace
        /// </summary>
        /// <param name="type">the type being checked for the udrNamespace</param>
        /// <param name="udrNamespace">the namespace to look for in the type</param>
        /// <returns></returns>
        public static bool IsOfUdrNamespace(ValriTor type, string udrNamespace)
        {
            AttributeValue? refnumAttribute = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(type, RefnumUdrNamespace);
            // A missing namespace compares null against udrNamespace, so passing a null namespace
            // matches types that lack the attribute.
            return ((string)refnumAttribute?.Value == udrNamespace);
        }

        /// <summary>
        /// Gives the answer about whether a type is in a certain UDR Namespace and has a particular
        /// UDR class name.
        /// </summary>
        /// <param name="type">the type being checked for the udrNamespace</param>
        /// <param name="udrNamespace">the namespace to look for in the type</param>
        /// <param name="udrClass"></param>
        public static bool IsOfUdrNamespaceAndUdrClass(ValriTor type, string udrNamespace, string udrClass)
        {
            // The namespace must match first; a matching class under another namespace is not
            // enough.
            if (RefnumAttributes.IsOfUdrNamespace(type, udrNamespace))
            {
                AttributeValue? value = RefnumAttributes.GetAndValidateAttributeValueByAttributeName(type, RefnumUdrClassName);
                return (string)value?.Value == udrClass;
            }
            return false;
        }


        /// <summary>
        /// Determines whether a refnum type is a refnum of a given namespace, udr class, and refnumOrTag.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <param name="udrNamespace">The desired namespace.</param>
        /// <param name="udrClassName">The desired class.</param>
        /// <param name="refnumOrTag">The desired kind (refnum or tag).</param>
        public static bool IsOfUdrClass(ValriTor type, string udrNamespace, string udrClassName, RefnumOrTag refnumOrTag)
        {
            // GetRefnumOrTag is strict and can throw for a generic type whose constraints
            // disagree, even after HasRefnumAttribute passed.
            return IsOfUdrNamespaceAndUdrClass(type, udrNamespace, udrClassName)
                && HasRefnumAttribute(type)
                && GetRefnumOrTag(type) == refnumOrTag;
        }

        /// <summary>
        /// Determines whether a type is the same refnum as another. This determines whether
        /// <paramref name="other"/> has a refnum and class path, then compares <paramref name="type"/> to those.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <param name="other">The type containing refnum values to compare to.</param>
        public static bool IsOfUdrClass(ValriTor type, ValriTor other)
        {
            // Only other's attributes are checked for presence first; the Get calls on other still
            // throw if its constraints carry conflicting values.
            return HasRefnumUdrNamespaceAndClassAttributes(other) && IsOfUdrClass(type, GetRefnumUdrNamespace(other), GetRefnumUdrClass(other), GetRefnumOrTag(other));
        }

        /// <summary>
        /// Gets a value indicating if a type has both a UDR class name attribute and a namespace attribute.
        /// </summary>
        /// <param name="type">The type to check for the attributes.</param>
        /// <returns>true if the type has both attributes</returns>
        public static bool HasRefnumUdrNamespaceAndClassAttributes(ValriTor type)
        {
            return HasRefnumUdrNamespaceAttribute(type) && HasRefnumUdrClassAttribute(type);
        }

        #endregion

        #region Event Refnum Attributes
        /// <summary>
        /// Adds the refnum event code to a type builder.  This event code is used to deserialize the events on a page.
        /// </summary>
        /// <param name="eventBuilder">The type builder on which to apply the event code.</param>
        /// <param name="code">The event code used for deserialization.</param>
        public static void AddRefnumEventCode(NIEventBuilder eventBuilder, uint code)
        {
            eventBuilder.AddAttribute(RefnumEventCode, code, true);
        }

        /// <summary>
        /// Gets the refnum event code from a given type.  The type should have the refnum auto from AddRefnumEventCode
        /// </summary>
        /// <param name="type">The type that has the event code attribute</param>
        /// <returns>Event Code</returns>
        public static uint GetRefnumEventCode(ValriTor type)
        {
            // Unlike the refnum lookups, event attributes are read only from the type itself,
            // never from generic constraints.
            var value = type.TryGetAttributeValue(RefnumEventCode);
            if (value != null)
            {
                return (uint)value.Value.Value;
            }

            throw new AttributeValueNotFoundException("DataType does not have the refnum event code attribute");
        }

        /// <summary>
        /// Returns whether a type has a refnum event code attribute.
        /// </summary>
        /// <param name="type">The type to check for the attribute.</param>
        public static bool HasRefnumEventCode(ValriTor type)
        {
            return type.TryGetAttributeValue(RefnumEventCode).HasValue;
        }

        /// <summary>
        /// Gets whether an event parameter type is included in the event register node
        /// </summary>
        public static bool GetRefnumEventParameterIncludeInEventRegisterNode(ValriTor type)
        {
            var value = type.TryGetAttributeValue(RefnumEventParameterIncludeInEventRegisterNode);
            if (value != null)
            {
                return (bool)value.Value.Value;
            }

            throw new AttributeValueNotFoundException("DataType does not have the refnum event paramater IncludeInEventRegisterNode attribute");
        }

        /// <summary>
        /// Returns whether a refnum event parameter has RefnumEventParameterIncludeInEventRegisterNode attribute.
        /// </summary>
        public static bool HasRefnumEventParameterIncludeInEventRegisterNode(ValriTor type)
        {
            return type.TryGetAttributeValue(RefnumEventParameterIncludeInEventRegisterNode).HasValue;
        }

        /// <summary>
        /// Return whether a UDR RefnumOrTag parameter is to be included in the Event Register node.
        /// Only UDR RefnumOrTag types can have this attribute.
        /// </summary>
        public static bool IncludeParameterInEventRegisterNode(ValriTor parameter)
        {
            // Order matters: the getter throws when the attribute is absent, so the Has check must
            // run first.
            return (HasRefnumEventParameterIncludeInEventRegisterNode(parameter) &&
                    GetRefnumEventParameterIncludeInEventRegisterNode(parameter));
        }

        /// <summary>
        /// Returns whether a event type has a ShouldFilterEvent attribute and its value
        /// </summary>
        /// <returns></returns>
        public static bool TryGetRefnumFilterEvent(ValriTor type, out bool isFilterEvent)
        {
            // Defaults to false so the out value is defined even when the attribute is missing.
            isFilterEvent = false;
            var value = type.TryGetAttributeValue(RefnumFilterEvent);
            if (value is not null)
            {
                isFilterEvent = (bool)value.Value.Value;
            }
            return value is not null;
        }

        #endregion

        #region UDR Event Attributes
        /// <summary>
        /// For Type Defined refnums, sometimes we need to be able to tell that an event type is associated with a particular
        /// Type Defined Refnum because the event registration node supplies the refnum. The normal process, as per the above
        /// has refnumAttributes in the event type to identify the refnum and access it that way.
        /// However, in the simplest fix for bug 345352, we don't have the refnum anymore since it was supplied in
        /// code that independently creates a new event type. However, we have everything by the time we create that event type.
        /// This creates an event type out of a refnum type and event type that have the same DC fragment, the using that
        /// as its universal part.
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="udrType"></param>
        /// <returns></returns>
        public static ValriTor CreateUdrEventType(ValriTor eventType, ValriTor udrType)
        {
            // All three reads throw if the UDR type lacks the attribute, so a failing call leaves
            // the event type untouched.
            var refnumAttributes = new RefnumAttributes(RefnumAttributes.GetRefnumOrTag(udrType));
            var qualifiedName = udrType.GetTypeDefinitionQualifiedName();
            var udrNamespace = RefnumAttributes.GetRefnumUdrNamespace(udrType);

            NIAttributedBuilder udrEventType = eventType.DefineAttributed();
            // These three attributes are read back together by GetUdrEventRefnumAttributes; only
            // the first is checked by IsUdrEventType.
            udrEventType.AddAttribute(UdrEventRefnumOrTagAttribute, refnumAttributes, true);
            udrEventType.AddAttribute(UdrEventQualifiedNameAttribute, qualifiedName, true);
            udrEventType.AddAttribute(UdrEventUdrNamespaceAttribute, udrNamespace, true);

            return udrEventType.CreateType();
        }


        /// <summary>
        /// Given an event type property, this indicates that the event type is for a UDR refnum/tag.
        /// </summary>
        /// <param name="eventType">The property instance for the event in the event structure case.</param>
        /// <returns>True if the event is associated with a UDR.</returns>
        public static bool IsUdrEventType(ValriTor eventType)
        {
            return eventType.TryGetAttributeValue(UdrEventRefnumOrTagAttribute).HasValue;
        }

        /// <summary>
        /// Given an event type property, this gets the fully qualified name of the UDR TypeDef
        /// </summary>
        /// <param name="eventType">The property instance for the event in the event structure case.</param>
        /// <returns>The qualified name of the associated UDR TypeDef</returns>
        public static QualifiedName GetUdrEventQualifiedName(ValriTor eventType)
        {
            // GetAttributeValue is used directly, so this is only meaningful on types built by
            // CreateUdrEventType.
            return (QualifiedName)eventType.GetAttributeValue(UdrEventQualifiedNameAttribute).Value;
        }

        /// <summary>
        /// Given an event type property, this gets the important aspects of the UDR refnumtype, in particular whether we're
        /// working with a UDR refnum or tag, the qualified name of the UDR, and the namespace of it.
        /// </summary>
        /// <param name="eventType">The property instance for the event in the event structure case.</param>
        /// <param name="refnumOrTag">Whether the event is for a refnum or tag</param>
        /// <param name="udrNamespace">What UDR namespace it's in</param>
        /// <param name="udrClass">The "class name" for the UDR (which in the first part of the UDR name)</param>
        public static void GetUdrEventRefnumAttributes(ValriTor eventType, out RefnumOrTag refnumOrTag, out string udrNamespace, out string udrClass)
        {
            refnumOrTag = ((RefnumAttributes)eventType.GetAttributeValue(UdrEventRefnumOrTagAttribute).Value)._refnumOrTag;
            udrNamespace = (string)eventType.GetAttributeValue(UdrEventUdrNamespaceAttribute).Value;
            // The class is taken as the last segment of the stored qualified name, not from the
            // UDR class attribute.
            udrClass = GetUdrEventQualifiedName(eventType).Last;
        }
        #endregion
    }
}
