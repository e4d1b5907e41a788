using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.VI.DataTypes
{
    /// <summary>Extension functions required to implement publicly available functionality</summary>
    public static class UdrTypeExtensions
    {
        /// <summary>Returns true if the given type is a refnum typedef that was created from a Type Definition.</summary>
        /// <param name="type">The type being tested.</param>
        /// <returns>True if the type is a refnum typedef that was created from a Type Definition. False otherwise.</returns>
        public static bool IsUserDefinedRefnum(this ValriTor type)
        {
            // All four checks must hold; the last one requires the typedef name to equal the
            // refnum's class attribute, so a typedef that merely wraps another class's refnum
            // returns false.
            return type.IsTypedef()
                 && type.HasRefnumAttribute()
                 && type.HasRefnumUdrNamespaceAndClassAttributes()
                 && type.GetTypedefName() == type.GetRefnumUdrClass();
        }
    }
}
