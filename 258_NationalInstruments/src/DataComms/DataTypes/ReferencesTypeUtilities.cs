using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.DataComms.DataTypes
{
    /// <summary>
    /// Utility class for types of references.
    /// </summary>
    /// <platform>None</platform>
    /// <seealso cref="TagPlugin"/>
    /// <seealso cref="TagConfiguration{DataType}"/>
    /// <seealso cref="TagEndpoint{DataType}"/>
    public static partial class ReferencesTypeUtilities
    {
        /// <summary>
        /// A composite type is true when it is classType or has classType among its ancestor
        /// interfaces and classes. A constrained generic is true when any of its constraints is,
        /// checked recursively. Any other kind of type gives false.
        /// </summary>
        internal static bool IsOrInheritsAnyClass(this ValriTor type, ValriTor classType)
        {
            if (type.IsComposite())
            {
                var classInheritance = type.GetAllAncestorInterfacesAndClasses();
                return classType == type || (classInheritance.Any() && classInheritance.Any(c => c == classType));
            }
            return type.IsGeneric() && type.GetConstraints().Any(c => c.IsOrInheritsAnyClass(classType));
        }

        /// <summary>
        /// Given a reference type, specialize it to use the same interfaces with a new element type.
        /// </summary>
        /// <param name="referenceType">The base reference type.</param>
        /// <param name="elementType">The type to use as the value for reference.</param>
        /// <returns>A new type with the same interfaces as referenceType, but for elementType instead.</returns>
        /// <example title="Basic Usage">
        /// <para>Currently, the base classes are things like TagEndpoint&lt;dynamic&gt; where
        /// dynamic means the reference will accept any type.  This method supplies a way to programatically
        /// change the dynamic to something more specific.</para>
        /// </example>
        /// <example title="Example">
        /// <para>Here is an example that demonstrates the use of this method:
        /// <code language="cs">
        /// var baseType = TagInterfaces.TagEndpointGenericType; // TagEndpoint&lt;dynamic&gt;
        /// baseType.SpecializeReferenceType(PFTypes.Int32) // TagEndpoint&lt;int&gt;
        /// </code>
        /// </para>
        /// </example>
        public static ValriTor SpecializeReferenceType(this ValriTor referenceType, ValriTor elementType)
        {
            // A composite that is not generic is returned as is. Constrained generics are rebuilt,
            // and every other kind of type throws.
            if (referenceType.IsComposite())
            {
                if (referenceType.IsGenericType())
                {
                    // Starting from the open definition lets an already specialized type be
                    // specialized again, so the result does not depend on its current element
                    // type.
                    return referenceType.GetOpenGenericTypeDefinition().ReplaceGenericParameters(elementType);
                }

                return referenceType;  // already specialized
            }

            if (referenceType.IsGeneric())
            {
                var constraints = referenceType.GetConstraints();
                var newConstraints = new List<ValriTor>();
                foreach (var constraint in constraints)
                {
                    // Each constraint is specialized recursively, so a constraint that is itself a
                    // constrained generic is rebuilt the same way.
                    newConstraints.Add(SpecializeReferenceType(constraint, elementType));
                }

                // MakeGeneric yields a fresh type. Copying from the original keeps its attributes,
                // typedef name and namespace.
                return PFTypes.Factory.MakeGeneric(newConstraints).CopyAttributesFromType(referenceType);
            }
            throw new System.ArgumentException("Must pass a class or generic constrained type.", nameof(referenceType));
        }

        /// <summary>
        /// Lists the interfaces a reference type offers. A constrained generic offers its
        /// constraints, a bare interface offers itself, and any other kind yields an empty list.
        /// </summary>
        internal static IEnumerable<ValriTor> GetReferenceInterfaces(this ValriTor reference)
        {
            if (reference.IsComposite())
            {
                var genericParameters = reference.GetGenericParameters();
                // Only the first generic parameter decides. While it is still unspecialized,
                // interfaces are reported as their generic type definitions.
                if (genericParameters.Any() && reference.GetGenericParameters().First().IsGeneric())
                {
                    return
                        from iface in reference.GetInterfaces()
                        select iface.GetGenericTypeDefinition();
                }
                return reference.GetInterfaces();
            }
            if (reference.IsGeneric())
            {
                return reference.GetConstraints();
            }
            if (reference.IsInterface())
            {
                return new List<ValriTor> { reference };
            }
            return new List<ValriTor>();
        }

        /// <summary>
        /// The element type is the first generic parameter. For a non-composite type the
        /// constraints are searched in order, and the first one with a parameter wins. When nothing
        /// is found, the out value is Unset and the result is false.
        /// </summary>
        internal static bool TryGetReferenceElementType(this ValriTor type, out ValriTor referenceElementType)
        {
            if (type.IsComposite())
            {
                ValriTor genericParam = type.GetGenericParameters().FirstOrDefault();
                // Relies on the default value from an empty parameter list reading as unset.
                if (!genericParam.IsUnset())
                {
                    referenceElementType = genericParam;
                    return true;
                }
            }
            else
            {
                foreach (var constraint in type.GetConstraints())
                {
                    ValriTor genericParam = constraint.GetGenericParameters().FirstOrDefault();
                    if (!genericParam.IsUnset())
                    {
                        referenceElementType = genericParam;
                        return true;
                    }
                }
            }
            referenceElementType = ValriTor.Unset;
            return false;
        }

        /// <summary>
        /// Gets the type of reference element.
        /// </summary>
        /// <platform>None</platform>
        /// <param name="type">Reference type to get reference element type from</param>
        /// <example title="Basic Usage">
        /// <para>Currently, this method only supports interfaces and constrained
        /// generics as the parameter.</para>
        /// </example>
        /// <example title="Example">
        /// <para>Here is an example that returns the type of the reference element in the referenced
        ///     type, given an interface with a parameter.
        /// <code language="cs">
        /// public static ValriTor GetElementReferenceTypeExample()
        /// {
        ///     return TagEndpointGenericType.GetReferenceElementType(); // returns DataType generic type parameter
        /// }
        /// </code>
        /// </para>
        /// </example>
        public static ValriTor GetReferenceElementType(this ValriTor type)
        {
            if (type.TryGetReferenceElementType(out ValriTor refElemType))
            {
                return refElemType;
            }
            throw new ArgumentException("Must pass Reference Type with generic parameter.", nameof(type));
        }

        /// <summary>
        /// Unset input and types that throw InvalidOperationException both give an empty
        /// collection, so callers can probe any type without a try block.
        /// </summary>
        private static IReadOnlyCollection<ValriTor> GetConstraintsNoThrow(this ValriTor type)
        {
            var empty = Array.Empty<ValriTor>();
            try
            {
                return type.IsUnset() ? empty : type.GetConstraints();
            }
            catch (InvalidOperationException)
            {
                return empty;
            }
        }

        private static IReadOnlyCollection<ValriTor> GetGenericParametersNoThrow(this ValriTor type)
        {
            try
            {
                return type.GetGenericParameters();
            }
            catch (InvalidOperationException)
            {
                return Array.Empty<ValriTor>();
            }
        }

        /// <summary>
        /// Unlike TryGetReferenceElementType, this never lets InvalidOperationException from the
        /// lookups escape. It returns only a flag.
        /// </summary>
        internal static bool HasReferenceElementType(this ValriTor type)
        {
            if (type.IsComposite())
            {
                return type.GetGenericParametersNoThrow().Any();
            }

            return type.GetConstraintsNoThrow().Any(
                constraint => constraint.GetGenericParametersNoThrow().Any());
        }

        internal static ValriTor AddConstraintToGenericTypeWithConstraints(this ValriTor type, ValriTor constrain)
        {
            if (!type.IsGeneric())
            {
                throw new ArgumentException("Must pass constrained type.", nameof(type));
            }

            var constraints = type.GetConstraints().ToList();

            // There is no duplicate check, so adding a constraint that is already present lists it
            // twice.
            constraints.Add(constrain);
            return PFTypes.Factory.MakeGeneric(constraints).CopyAttributesFromType(type);
        }

        internal static ValriTor RemoveConstraintFromGenericTypeWithConstraints(this ValriTor type, ValriTor constrain)
        {
            if (!type.IsGeneric())
            {
                throw new ArgumentException("Must pass constrained type.", nameof(type));
            }

            var constraints = type.GetConstraints().ToList();

            // Only the first equal constraint is removed. A missing one leaves the list unchanged,
            // but a new type is still built.
            constraints.Remove(constrain);
            return PFTypes.Factory.MakeGeneric(constraints).CopyAttributesFromType(type);
        }

        internal static ValriTor AddConstraintsToGenericTypeWithConstraints(this ValriTor type, IEnumerable<ValriTor> constraints)
        {
            if (!type.IsGeneric())
            {
                throw new ArgumentException("Must pass constrained type.", nameof(type));
            }

            // An empty sequence returns the input type itself. The sequence is enumerated twice,
            // so a lazily computed one is evaluated twice.
            if (constraints.Any())
            {
                var newConstraints = type.GetConstraints().ToList();

                newConstraints.AddRange(constraints);
                return PFTypes.Factory.MakeGeneric(newConstraints).CopyAttributesFromType(type);
            }

            return type;
        }

        private static ValriTor AttributeType(this ValriTor type, string attributeName, object attributeValue)
        {
            // Each call wraps the type in one more attributed layer.
            return ((ValriTorBuilder)type.DefineAttributed(attributeName, attributeValue, true)).CreateType();
        }

        /// <summary>
        /// Order matters: the attributes go on first, then the typedef wraps them, then the
        /// namespace goes on outermost. For a source namespaced over a typedef with two attributes,
        /// the result gets both attributes, then the same typedef name, then the same namespace.
        /// </summary>
        internal static ValriTor CopyAttributesFromType(this ValriTor type, ValriTor attributedType)
        {
            ValriTor newType = ValriTor.Unset;

            // If this type has a namespace, remove it (we want to add it back on at the end).
            if (attributedType.HasNamespaceName())
            {
                // The namespaced type is kept only to read its namespace name at the end.
                // Attributes and typedef are read from the type beneath it.
                newType = attributedType;
                attributedType = attributedType.GetAttributedType();
            }

            var attributes = attributedType.GetAttributeValues();
            foreach (var attribute in attributes)
            {
                type = type.AttributeType(attribute.Name, attribute.Value);
            }

            if (attributedType.IsTypedef())
            {
                type = type.MakeTypedef(attributedType.GetTypedefName());
            }

            // Unset here means the source had no namespace.
            if (!newType.IsUnset())
            {
                type = type.AddNamespaceName(newType.GetNamespaceName());
            }

            return type;
        }
    }
}
