using System;
using NationalInstruments.Core;
using System.Linq;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Helper for dealing with generic types
    /// </summary>
    public static class GenericTypeHelper
    {
        /// <summary>
        /// Returns the args use to construct a generic type in the type's inheritance tree.
        /// </summary>
        /// <param name="type">The type to get generic (closed type) args from</param>
        /// <returns>The args that were used to construct the given type</returns>
        public static Type[] GetGenericArgsUsedToConstructType(Type type)
        {
            // Returns null, not an empty array, when no generic type matches.
            Type closedGenericType = type.FirstTypeMatch(t => t.IsGenericType);
            return closedGenericType == null ? null : closedGenericType.GetGenericArguments();
        }

        /// <summary>
        /// Returns true if the given type inherits from one of the provided generic type definitions
        /// </summary>
        /// <param name="type">The type to check</param>
        /// <param name="genericTypeDefinitions">The type definitions to check against (ex: typeof(My.Generic.Type&lt;&gt;))</param>
        /// <returns>True if type inherits from any of the type definitions</returns>
        public static bool TypeInheritsFromAnyGenericDefinition(Type type, params Type[] genericTypeDefinitions)
        {
            // At least one definition must be passed. With none, Contains never matches and the
            // result is false. Definitions must be open types such as List<>, because a closed
            // type like List<int> never equals a GetGenericTypeDefinition result.
            Log.Assert(0x982ed555, genericTypeDefinitions.Length > 0, "At least one generic type definition must be passed");
            return type.FirstTypeMatch(t => t.IsGenericType &&
                genericTypeDefinitions.Contains(t.GetGenericTypeDefinition())) != null;
        }
    }
}
