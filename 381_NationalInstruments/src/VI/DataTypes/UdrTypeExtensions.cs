using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.DataTypes
{
    /// <summary>
    /// User Defined Refnum's (UDR's) are LabVIEW refnum's that are based on a .NET Reference Type
    /// instead of an integer Reference Identifier.
    /// </summary>
    public static class UdrTypeExtensions
    {
        /// <summary>
        /// Determines if an ValriTor is an UDR. Must be a typedef with a RefnumAttribute and
        /// the typedef name must be the same as the class attribute.
        /// Note that this does not check the assembly path attribute.
        /// </summary>
        public static bool IsUserDefinedRefnum(this ValriTor type)
        {
            // All four checks must hold. The typedef name must match the UDR class name exactly,
            // and the assembly path attribute is not examined.
            return type.IsTypedef() &&
                   type.HasRefnumAttribute() &&
                   type.HasRefnumUdrNamespaceAndClassAttributes() &&
                   type.GetTypedefName() == type.GetRefnumUdrClass();
        }
    }
}
