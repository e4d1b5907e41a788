/*
 * Provides Type extension methods that take Accessibility and Scope values instead of BindingFlags
 * and forward each to the matching System.Type reflection call. Every lookup builds its flags
 * through GetBindingFlags, which also adds DeclaredOnly, so members inherited from base types are
 * left out of the results. Lookups that take a parameter-type array treat a null array as empty.
 * GetTypeInfo and AsType return the given Type unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace System.Reflection
{
    /// <summary>
    /// Extends the <see cref="System.Type"/> class with methods that exist in .NET 4.0 but are
    /// missing in .NET 2.0.
    /// </summary>
    /// <include file='CconDocs.xml' path='Docs/ReflectionCompatibility/*'/>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class requires high coupling to provide the compatibility extensions so it can be used in both .NET 2.0 and 4.0.")]
    internal static class ReflectionCompatibility
    {
        /// <include file='CconDocs.xml' path='Docs/ReflectionCompatibility/GetFields/*'/>
        public static IEnumerable<FieldInfo> GetFields(this Type type, Accessibility accessibility, Scope scope)
        {
            // Because DeclaredOnly is added, a field declared on a base class is not returned even
            // if it is public.
            BindingFlags bindingFlags = GetBindingFlags(accessibility, scope);
            return type.GetFields(bindingFlags);
        }

        /// <include file='CconDocs.xml' path='Docs/ReflectionCompatibility/GetProperties/*'/>
        public static IEnumerable<PropertyInfo> GetProperties(this Type type, Accessibility accessibility, Scope scope)
        {
            BindingFlags bindingFlags = GetBindingFlags(accessibility, scope);
            return type.GetProperties(bindingFlags);
        }

        /// <include file='CconDocs.xml' path='Docs/ReflectionCompatibility/GetMethods/*'/>
        public static IEnumerable<MethodInfo> GetMethods(this Type type, Accessibility accessibility, Scope scope)
        {
            BindingFlags bindingFlags = GetBindingFlags(accessibility, scope);
            return type.GetMethods(bindingFlags);
        }

        /// <include file='CconDocs.xml' path='Docs/ReflectionCompatibility/GetMethod/*'/>
        public static MethodInfo GetMethod(this Type type, string name, Type[] types, Accessibility accessibility, Scope scope)
        {
            // Type.GetMethod throws on a null types array, so null is mapped to the empty array,
            // which asks for an overload with no parameters.
            types = types ?? EmptyTypes;
            BindingFlags bindingFlags = GetBindingFlags(accessibility, scope);
            return type.GetMethod(name, bindingFlags, null, types, null);
        }

        /// <include file='CconDocs.xml' path='Docs/ReflectionCompatibility/GetConstructors/*'/>
        public static IEnumerable<ConstructorInfo> GetConstructors(this Type type, Accessibility accessibility)
        {
            // Constructors are always looked up with Scope.Instance, so the caller only chooses
            // accessibility.
            BindingFlags bindingFlags = GetBindingFlags(accessibility, Scope.Instance);
            return type.GetConstructors(bindingFlags);
        }

        /// <include file='CconDocs.xml' path='Docs/ReflectionCompatibility/GetConstructor/*'/>
        public static ConstructorInfo GetConstructor(this Type type, Type[] types, Accessibility accessibility)
        {
            // As in GetMethod, null becomes the empty array, selecting the parameterless
            // constructor.
            types = types ?? EmptyTypes;
            BindingFlags bindingFlags = GetBindingFlags(accessibility, Scope.Instance);
            return type.GetConstructor(bindingFlags, null, types, null);
        }

        /// <summary>
        /// This emulates the .NET 4.0.
        /// </summary>
        // Not an extension method: net48's IntrospectionExtensions.GetTypeInfo is the one that x.GetTypeInfo() binds to.
        public static Type GetTypeInfo(Type type)
        {
            return type;
        }

        /// <summary>
        /// This emulates the .NET 4.0.
        /// </summary>
        public static Type AsType(this Type type)
        {
            return type;
        }

        /// <include file='CconDocs.xml' path='Docs/ReflectionCompatibility/EmptyTypes/*'/>
        public static readonly Type[] EmptyTypes = Type.EmptyTypes;

        private static BindingFlags GetBindingFlags(Accessibility accessibility, Scope scope)
        {
            // The enum values are cast straight to BindingFlags, so Accessibility and Scope
            // members only work if their numbers equal BindingFlags bits; OR-ing lets one value
            // carry both Public and NonPublic, or both Instance and Static.
            return (BindingFlags)accessibility |
                   (BindingFlags)scope |
                   BindingFlags.DeclaredOnly;    // == 64
        }
    }
}
