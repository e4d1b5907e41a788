namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Strips type definitions from data types where only the data matters (captured data, native buffers, default
    /// data comparisons). Encapsulated type definitions hide their data, so they stay.
    /// </summary>
    public static class TypeDefinitionDataHelpers
    {
        /// <summary>
        /// Whether the type is a type definition that is not encapsulated, which the data can do without.
        /// </summary>
        public static bool ShouldRemoveNonEncapsulatedTypeDefinition(ValriTor type)
        {
            return type.IsTypedef() && !type.IsEncapsulated();
        }

        /// <summary>
        /// Replaces every type definition that is not encapsulated, at any depth, with its underlying type.
        /// </summary>
        public static ValriTor RemoveAllNonEncapsulatedTypeDefinitions(this ValriTor type)
        {
            return type.ReplaceTypeDefinitionType(
                typeDefinition => ShouldRemoveNonEncapsulatedTypeDefinition(typeDefinition) ? typeDefinition.GetUnderlyingType() : typeDefinition);
        }
    }
}
