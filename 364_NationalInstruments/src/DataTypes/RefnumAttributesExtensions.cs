namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The refnum checks of <see cref="RefnumAttributes"/> in the extension form that callers use on types.
    /// </summary>
    public static class RefnumAttributesExtensions
    {
        /// <summary>
        /// Gets whether the type stands for a refnum, a tag or a tag refnum (see <see cref="RefnumAttributes.GetRefnumOrTag"/>).
        /// </summary>
        public static RefnumOrTag GetRefnumOrTag(this ValriTor dataType) => RefnumAttributes.GetRefnumOrTag(dataType);

        /// <summary>
        /// Whether the type has a refnum attribute (see <see cref="RefnumAttributes.HasRefnumAttribute"/>).
        /// </summary>
        public static bool HasRefnumAttribute(this ValriTor dataType) => RefnumAttributes.HasRefnumAttribute(dataType);

        /// <summary>
        /// Whether the type is a tag (see <see cref="RefnumAttributes.IsTag"/>).
        /// </summary>
        public static bool IsTag(this ValriTor dataType) => RefnumAttributes.IsTag(dataType);

        /// <summary>
        /// Whether the type has both the UDR class and namespace attributes (see <see cref="RefnumAttributes.HasRefnumUdrNamespaceAndClassAttributes"/>).
        /// </summary>
        public static bool HasRefnumUdrNamespaceAndClassAttributes(this ValriTor type) => RefnumAttributes.HasRefnumUdrNamespaceAndClassAttributes(type);

        /// <summary>
        /// Whether the type has a refnum event code (see <see cref="RefnumAttributes.HasRefnumEventCode"/>).
        /// </summary>
        public static bool HasRefnumEventCode(this ValriTor type) => RefnumAttributes.HasRefnumEventCode(type);

        /// <summary>
        /// Gets the type's refnum event code (see <see cref="RefnumAttributes.GetRefnumEventCode"/>).
        /// </summary>
        public static uint GetRefnumEventCode(this ValriTor type) => RefnumAttributes.GetRefnumEventCode(type);

        /// <summary>
        /// Whether the type is a refnum of the UDR class (see <see cref="RefnumAttributes.IsOfUdrClass(ValriTor, string, string, RefnumOrTag)"/>).
        /// </summary>
        public static bool IsOfUdrClass(this ValriTor type, string udrNamespace, string udrClassName, RefnumOrTag refnumOrTag) => RefnumAttributes.IsOfUdrClass(type, udrNamespace, udrClassName, refnumOrTag);

        /// <summary>
        /// Whether the type is the same UDR refnum as another (see <see cref="RefnumAttributes.IsOfUdrClass(ValriTor, ValriTor)"/>).
        /// </summary>
        public static bool IsOfUdrClass(this ValriTor type, ValriTor other) => RefnumAttributes.IsOfUdrClass(type, other);

        /// <summary>
        /// Whether the event type is a UDR's event (see <see cref="RefnumAttributes.IsUdrEventType"/>).
        /// </summary>
        public static bool IsUdrEventType(this ValriTor eventType) => RefnumAttributes.IsUdrEventType(eventType);

        /// <summary>
        /// Gets the qualified name of a UDR's event (see <see cref="RefnumAttributes.GetUdrEventQualifiedName"/>).
        /// </summary>
        public static NationalInstruments.Core.QualifiedName GetUdrEventQualifiedName(this ValriTor eventType) => RefnumAttributes.GetUdrEventQualifiedName(eventType);
    }
}
