using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides extenstions to NIClass builder to control reflection based action restrictions.
    /// </summary>
    public static class RestrictReferencesHelper
    {
        private const string _restrictReferencesOfThisClassName = "NI.RestrictReferencesOfThisClass";
        private const string _restrictReferencesOfDerivedTypesName = "NI.RestrictReferencesOfDerivedTypes";

        /// <summary>
        /// Set restrict references flag on this class.
        /// </summary>
        public static void SetRestrictReferencesOfThisClass(this NIClassBuilder classBuilder, bool restrictReferencesOfThisClass)
        {
            // By default, references of NationalInstruments.Reflection.Concept.ReflectionActionUtilities are
            // not allowed. To enable some special references of this class, this attribute is used.
            if (!restrictReferencesOfThisClass)
            {
                // Storing an explicit false marks the class as allowed, since a missing attribute
                // means restricted.
                classBuilder.AddAttribute(_restrictReferencesOfThisClassName, restrictReferencesOfThisClass, true);
            }
            else
            {
                // Restricted is the default, so removing the attribute is enough to restrict the
                // class again.
                classBuilder.TryRemoveAttributeValue(_restrictReferencesOfThisClassName);                
            }
        }

        /// <summary>
        /// Set restrict references of derived types flag on this class.
        /// </summary>
        public static void SetRestrictReferencesOfDerivedTypes(this NIClassBuilder classBuilder, bool restrictReferencesOfDerivedTypes)
        {
            //By default, references of NationalInstruments.Reflection.Concept.ReflectionActionUtilities are
            //allowed. To disable some special references of this class, this attribute is used.
            if (restrictReferencesOfDerivedTypes)
            {
                // Only true is stored, since a missing attribute already means derived types are
                // not restricted.
                classBuilder.AddAttribute(_restrictReferencesOfDerivedTypesName, restrictReferencesOfDerivedTypes, true);
            }
            else
            {
                classBuilder.TryRemoveAttributeValue(_restrictReferencesOfDerivedTypesName);
            }
        }

        /// <summary>
        /// Determines whether references of this class are restricted or not.
        /// </summary>
        public static bool AreReferencesOfThisClassRestricted(this ValriTor classType)
        {
            // Reference is restricted for this class if the attripute does not exist
            return (bool?)classType.TryGetAttributeValue(_restrictReferencesOfThisClassName)?.Value ?? true;
        }

        /// <summary>
        /// Determines whether references of derived classes are restricted or not.
        /// </summary>
        public static bool AreReferencesOfDerivedTypesRestricted(this ValriTor classType)
        {
            // Reference of derive classes are not restricted by default
            return (bool?)classType.TryGetAttributeValue(_restrictReferencesOfDerivedTypesName)?.Value ?? false;
        }
    }
}
