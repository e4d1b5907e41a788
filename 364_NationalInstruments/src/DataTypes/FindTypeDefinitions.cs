using NationalInstruments.Core;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Written new (declared in no part): finds a type definition by its name inside a type. The common model's data
    /// item binding looks up with it the control definition that its dependency names inside a data item's type.
    /// </summary>
    public static class FindTypeDefinitions
    {
        /// <summary>
        /// Gets the type definition whose qualified name (namespace and name) is <paramref name="name"/> inside
        /// <paramref name="type"/>: the type itself when it is that typedef, else the first one found in its underlying
        /// type, array elements and cluster fields (depth first, in field order).
        /// </summary>
        /// <param name="type">The type searched.</param>
        /// <param name="name">The type definition's qualified name.</param>
        /// <returns>The typedef type, or <see cref="ValriTor.Unset"/> when the type holds none of that name.</returns>
        public static ValriTor FindTypeDefinitionWithName(ValriTor type, QualifiedName name)
        {
            if (type.IsUnset())
            {
                return ValriTor.Unset;
            }
            if (type.IsTypedef())
            {
                if (type.GetTypeDefinitionQualifiedName() == name)
                {
                    return type;
                }
                var underlying = type.GetUnderlyingTypeIfTypeDefinition();
                return underlying.Equals(type) ? ValriTor.Unset : FindTypeDefinitionWithName(underlying, name);
            }
            if (type.IsArray())
            {
                return FindTypeDefinitionWithName(type.GetElementType(), name);
            }
            if (type.IsCluster())
            {
                foreach (var field in type.GetFields())
                {
                    var found = FindTypeDefinitionWithName(field.GetDataType(), name);
                    if (!found.IsUnset())
                    {
                        return found;
                    }
                }
            }
            return ValriTor.Unset;
        }
    }
}
