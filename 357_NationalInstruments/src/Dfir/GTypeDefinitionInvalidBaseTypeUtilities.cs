using System;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Utilities for handling invalid GTypeDefinition base types.
    /// </summary>
    public static class GTypeDefinitionInvalidBaseTypeUtilities
    {
        private const string InvalidBaseTypeName = "InvalidBaseType";

        private const string ReasonBaseTypeIsInvalidAttributeName = "NI.GTypeDefinitionReasonBaseTypeIsInvalid";

        /// <summary>
        /// Created once on first request and then shared; the check and assignment are not
        /// synchronized.
        /// </summary>
        private static ValriTor _nonClassBaseType;

        private const string BaseTypeTemporarilyCannotBeBuiltAttributeValue = "BaseTypeTemporarilyCannotBeBuilt";

        private const string BaseTypeIsNotAClassAttributeValue = "BaseTypeIsNotAClass";

        private const string BaseTypeFormsACycleAttributeValue = "BaseTypeFormsCycle";

        /// <summary>
        /// Creates an invalid base type because the base name type does not build but should later on (but not n the same MM).
        /// </summary>
        /// <param name="baseTypeName">The qualified name of the base type that is unbuildable.</param>
        public static ValriTor GetTypeForBaseTypeThatTemporarilyCannotBeBuilt(QualifiedName baseTypeName)
        {
            // An empty name has no last segment to use as the class name, so it is rejected.
            if (baseTypeName.IsEmpty)
            {
                throw new ArgumentException("Name cannot be empty.", nameof(baseTypeName));
            }

            // The invalid type keeps the original name and namespace so it can stand in for that
            // base type until it can be built.
            return GetInvalidBaseTypeBuilder(baseTypeName.Last, baseTypeName.BeginningSegment, BaseTypeTemporarilyCannotBeBuiltAttributeValue).CreateType();
        }

        /// <summary>
        /// Create an invalid base type because the base name type is not a GTypeDefinition
        /// </summary>
        public static ValriTor GetTypeForBaseTypeThatIsNotAClass()
        {
            if (_nonClassBaseType.IsUnset())
            {
                _nonClassBaseType = GetInvalidBaseType(BaseTypeIsNotAClassAttributeValue);
            }

            return _nonClassBaseType;
        }

        /// <summary>
        /// Replaces the hierarchy given if a class in the hierarchy has the name given.
        /// </summary>
        public static ValriTor ReplaceTypeWithInvalidBaseTypeForCyclicHierarchy(QualifiedName nameOfTypeAtWhichToBreakCycle, ValriTor existingHierarchy)
        {
            return ReplaceTypeWithInvalidBaseTypeForCyclicHierarchyImplementation(nameOfTypeAtWhichToBreakCycle, existingHierarchy).CreateType();
        }

        /// <summary>
        /// Replaces the hierarchy given if a class in the hierarchy has the name given.
        /// </summary>
        private static NIClassBuilder ReplaceTypeWithInvalidBaseTypeForCyclicHierarchyImplementation(QualifiedName nameOfTypeAtWhichToBreakCycle, ValriTor existingHierarchy)
        {
            // Invalid base types are accepted too, so a hierarchy already cut off by an earlier
            // replacement can be walked again.
            if (!existingHierarchy.IsUserDefinedClass() && !existingHierarchy.IsInvalidBaseType())
            {
                throw new ArgumentException("Found non-class while trying to replace class in hierarchy.", nameof(existingHierarchy));
            }

            // The matching class itself is replaced, which also drops its own base chain and so
            // ends the cycle at that point.
            if (existingHierarchy.GetTypeDefinitionQualifiedName() == nameOfTypeAtWhichToBreakCycle)
            {
                return GetInvalidBaseTypeBuilder(existingHierarchy.GetName(), existingHierarchy.GetNamespaceName(), BaseTypeFormsACycleAttributeValue);
            }

            // Recurses down the base chain, then rebuilds each ancestor on top of the rewritten
            // base so the original types stay unchanged.
            var newBaseType = ReplaceTypeWithInvalidBaseTypeForCyclicHierarchyImplementation(nameOfTypeAtWhichToBreakCycle, existingHierarchy.GetBaseType());
            var newClassBuilder = existingHierarchy.DefineClassFromExisting();
            newClassBuilder.DefineBaseClassFromExisting(newBaseType);
            return newClassBuilder;
        }

        /// <summary>
        /// Does the given type participate in an inheritance cycle of the type passed.
        /// </summary>
        /// <param name="baseType">The type.</param>
        /// <param name="nameOfTypePossiblyInCycle">The name of the type that is possibly in the inheritance cycle given by the base type.</param>
        /// <param name="treatInheritingFromCycleAsParticipatingInCycle">This function will return false if a type is an inherit of a type in a cycle (but the type given does not participate in a cycle</param>
        public static bool ParticipatesInInheritanceCycle(this ValriTor baseType, QualifiedName nameOfTypePossiblyInCycle, bool treatInheritingFromCycleAsParticipatingInCycle = false)
        {
            // Reaching the root object type means the chain ended normally without meeting the
            // named type.
            if (baseType.IsGObject())
            {
                return false;
            }

            // A void base means the chain was cut short, which counts as a cycle only when the
            // caller asks to treat it as one.
            if (baseType.IsVoid())
            {
                return treatInheritingFromCycleAsParticipatingInCycle;
            }

            // Recurses until the name is found, the root is reached or the chain ends; an actual
            // unbroken cycle is expected to have been replaced already, otherwise this would not
            // terminate.
            return baseType.GetTypeDefinitionQualifiedName() == nameOfTypePossiblyInCycle || ParticipatesInInheritanceCycle(baseType.GetBaseType(), nameOfTypePossiblyInCycle, treatInheritingFromCycleAsParticipatingInCycle);
        }

        private static ValriTor GetInvalidBaseType(string reason)
        {
            return GetInvalidBaseTypeBuilder(InvalidBaseTypeName, QualifiedName.Empty, reason).CreateType();
        }

        private static NIClassBuilder GetInvalidBaseTypeBuilder(string name, QualifiedName namespaceName, string reason)
        {
            var builder = SolvaNia.Factory.DefineValueClass(name);
            builder.DefineNamespaceName(namespaceName);
            // This attribute marks every invalid base type; IsInvalidBaseType and the reason check
            // depend on its name and values.
            builder.AddAttribute(ReasonBaseTypeIsInvalidAttributeName, reason, true);
            return builder;
        }

        /// <summary>
        /// Checks if the given type was created by one of the invalid base type factory methods.
        /// </summary>
        public static bool IsInvalidBaseType(this ValriTor type)
        {
            return type.TryGetAttributeValue(ReasonBaseTypeIsInvalidAttributeName) != null;
        }

        /// <summary>
        /// Checks if the given type is an invalid base type that has a base type of non-class GType.
        /// </summary>
        public static bool IsInvalidBaseTypeWhereBaseIsNonClassGType(this ValriTor type)
        {
            // Compares the stored reason, so only types built by GetTypeForBaseTypeThatIsNotAClass
            // match.
            return type.TryGetAttributeValue(ReasonBaseTypeIsInvalidAttributeName)?.Value as string == BaseTypeIsNotAClassAttributeValue;
        }
    }
}
