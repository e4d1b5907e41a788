using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Utility methods for reflecting on type information for export attributes.
    /// </summary>
    internal static class ExportAttributeReflection
    {
        /// <summary>
        /// Gets an <see cref="XName"/> from the type's Public static readonly Name field.
        /// </summary>
        public static bool TryGetXNameFromStaticNameField(Type type, out XName name)
        {
            // DeclaredOnly means a Name field inherited from a base class is not found. Every type
            // has to declare its own field.
            var nameField = type.GetField("Name", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
            // The field must be exactly XName and readonly. A const or mutable field is rejected.
            if (nameField == null || nameField.FieldType != typeof(XName) || !nameField.IsInitOnly)
            {
                name = null;
                return false;
            }

            // Reading the static field runs the type's static initializer. The value returned can
            // still be null.
            name = (XName)nameField.GetValue(null);
            return true;
        }

        /// <summary>
        /// Gets a <see cref="KindName"/> from the type's Public static readonly Name field.
        /// </summary>
        public static bool TryGetKindNameFromStaticNameField(Type type, out KindName name)
        {
            var nameField = type.GetField("Name", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (nameField == null || nameField.FieldType != typeof(KindName) || !nameField.IsInitOnly)
            {
                name = null;
                return false;
            }

            name = (KindName)nameField.GetValue(null);
            return true;
        }

        /// <summary>
        /// Gets a <see cref="ExportAttribute"/> from the <see cref="ExportAttribute"/> on the generic parameter type for the generic interface
        /// For example, the following:
        /// public class Foo : ICatalogItem&lt;Bar&gt;
        /// Would return the <see cref="ExportAttribute"/> on Bar.
        /// InterfaceClass: ICatalogItem
        /// Type: Foo
        /// </summary>
        public static bool TryFindAttributeFromGenericTypeParameterOfInterface<T>(Type type, Type expectedGenericInterfaceType, out T exportAttribute)
            where T : ExportAttribute
        {
            // The first matching interface whose argument carries the attribute wins. If the type
            // implements several closed forms, the result depends on GetInterfaces order, which is
            // not guaranteed.
            exportAttribute = null;
            foreach (var interfaceType in type.GetInterfaces())
            {
                if (TryGetAttributeFromGenericTypeParameterIfTypeMatches(interfaceType, expectedGenericInterfaceType, out exportAttribute))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the generic type parameter of the generic interface.
        /// For example, the following:
        /// public class Foo : ICatalogItem&lt;Bar&gt;
        /// Would return Bar.
        /// InterfaceClass: ICatalogItem
        /// Type: Foo
        /// </summary>
        public static bool TryGetGenericTypeParameterOfInterface(Type type, Type expectedGenericInterfaceType, out Type genericTypeParameterType)
        {
            genericTypeParameterType = null;
            foreach (var interfaceType in type.GetInterfaces())
            {
                if (TryGetGenericTypeParameterIfTypeMatches(interfaceType, expectedGenericInterfaceType, out genericTypeParameterType))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool TryGetAttributeFromGenericTypeParameterIfTypeMatches<T>(Type type, Type expectedGenericType, out T exportAttribute)
            where T : ExportAttribute
        {
            exportAttribute = null;

            if (!TryGetGenericTypeParameterIfTypeMatches(type, expectedGenericType, out var genericTypeParameterType))
            {
                return false;
            }

            // The attribute is looked up on the type argument only, and only where it is declared
            // directly on that type.
            exportAttribute = genericTypeParameterType.GetCustomAttribute<T>();
            return exportAttribute != null;
        }

        private static bool TryGetGenericTypeParameterIfTypeMatches(Type type, Type expectedGenericType, out Type genericTypeParameterType)
        {
            genericTypeParameterType = null;

            if (!type.IsGenericType || type.GetGenericTypeDefinition() != expectedGenericType)
            {
                return false;
            }

            // Only single-argument generic interfaces are matched. For example,
            // ICatalogItemExport<Bar> gives Bar.
            if (type.GetGenericArguments().Length != 1)
            {
                return false;
            }

            genericTypeParameterType = type.GetGenericArguments()[0];
            return true;
        }
    }
}
