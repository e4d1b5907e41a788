using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Help with identifying types
    /// </summary>
    public static class TypeHelpers
    {
        /// <summary>
        /// Gets whether a value is not of a type (null is of no type).
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="value">The value.</param>
        /// <returns>Whether it is not.</returns>
        public static bool IsNotA<T>(this object value)
        {
            return !(value is T);
        }

        /// <summary>
        /// Gets this type and its ancestors. Additional properties can be detected via the
        /// map; it should not be used to filter out ancestors.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Enumeration of this type, and its ancestors. If type is null, an empty list is returned.</returns>
        public static IEnumerable<Type> SelfAndAncestorTypes(this Type type)
        {
            // A null type yields an empty sequence. Interfaces are never included, because
            // BaseType follows classes only.
            Type currentType = type;
            while (currentType != null)
            {
                yield return currentType;
                currentType = currentType.BaseType;
            }
        }

        /// <summary>
        /// Finds self or first ancestor matching the type predicate
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="predicate">The predicate.</param>
        /// <returns>Type if found otherwise null.</returns>
        public static Type FirstTypeMatch(this Type type, Func<Type, bool> predicate)
        {
            // This is lazy, so the walk stops at the first type that matches.
            return type.SelfAndAncestorTypes().FirstOrDefault(predicate);
        }

        /// <summary>
        /// Finds self or first ancestor matching the type predicate, also checks interfaces
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="predicate">The predicate.</param>
        /// <returns>Type if found otherwise null.</returns>
        public static Type FirstTypeOrInterfaceMatch(this Type type, Func<Type, bool> predicate)
        {
            // Each level also tests all of its interfaces, but the returned value is the class
            // level that matched, not the interface.
            return type.SelfAndAncestorTypes()
                .FirstOrDefault<Type>(typeToCheck => predicate(typeToCheck) || typeToCheck.GetInterfaces().Any(predicate));
        }

        /// <summary>
        /// Finds the first item in typeToMatch or its ancestors to match a given provider.
        /// </summary>
        /// <param name="typeToMatch">The type job.</param>
        /// <param name="matcher">See if a given job matches.</param>
        /// <returns>Returns an item of T if a match is found. Otherwise null.</returns>
        public static T FindClosestTypeMatch<T>(this Type typeToMatch, Func<Type, T> matcher)
            where T : class
        {
            // The closest level wins, starting with typeToMatch itself, and base types are tried
            // only while the matcher returns null.
            for (Type currentType = typeToMatch; currentType != null; currentType = currentType.BaseType)
            {
                T match = matcher(currentType);
                if (match != null)
                {
                    return match;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds if the type name or one of its ancestors matches a given name. This is to aid with comparing to classes in referenced assemblies without requiring references to those
        /// assemblies.
        /// </summary>
        /// <param name="typeToMatch">The type to match.</param>
        /// <param name="fullName">The name to compare with, including namespace.</param>
        /// <returns>True if any type or interface has the same class name. </returns>
        public static bool MatchesTypeName(this Type typeToMatch, string fullName)
        {
            // The comparison is ordinal on the full name including the namespace. Generic types
            // can have a null FullName and then never match.
            return typeToMatch.FirstTypeOrInterfaceMatch(t => t.FullName == fullName) != null;
        }
    }
}
