namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// Indicates a C attribute id for use with generic attribute get and set methods.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
    internal sealed class SwitchCAttributeIdentityAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes an instance of SwitchCAttributeIdentityAttribute.
        /// </summary>
        /// <param name="attributeID">Indicates the specific attribute from the C library for which to get and set values for this attribute wrapper.</param>
        internal SwitchCAttributeIdentityAttribute(int attributeID)
        {
            // Only one id is allowed per property, because AllowMultiple is false.
            AttributeID = attributeID;
        }

        internal int AttributeID { get; private set; }
    }
}
