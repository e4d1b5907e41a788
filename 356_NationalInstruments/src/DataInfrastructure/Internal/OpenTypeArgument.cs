/*
 * Captures, for each generic parameter of a generic type or method definition, its class, struct
 * and new() constraints, its type constraints and the descriptor-related types those constraints
 * name. It then checks whether a proposed list of concrete types satisfies them.
 * GetOpenTypeArguments builds the list in parameter order. SatisfiesConstraints takes that list
 * with a parallel array of assigned types, such as one from
 * KnownTypeArgument.InitializeAssignedTypes, and checks each parameter in turn. Type constraints
 * that mention other parameters are checked against those parameters' assigned types, recursing
 * through nested generic constraints.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal sealed class OpenTypeArgument
    {
        public readonly Type TypeArgument;
        public readonly GenericParameterAttributes AttributeConstraints;
        public readonly ReadOnlyCollection<Type> DerivationConstraints;
        public readonly ReadOnlyCollection<Type> DescriptorTypeAssignments;

        public OpenTypeArgument(Type argument)
        {
            TypeArgument = argument;
            Type typeInfo = TypeArgument.GetTypeInfo();

            // Only the class, struct and new() bits are kept, so variance bits never affect the
            // checks.
            AttributeConstraints = typeInfo.GenericParameterAttributes
                & GenericParameterAttributes.SpecialConstraintMask;

            DerivationConstraints = typeInfo.GetGenericParameterConstraints().ToReadOnlyCollection();

            // For each constraint that implements IDataTypeDescriptor<T>, records its single T
            // assignment; after them, the source type of each conversion constraint, whose own
            // descriptor holds the conversions from it (IOpConversion<T, double> gives T).
            DescriptorTypeAssignments = DerivationConstraints
                .SelectMany(t => GenericMemberUtility.GetAssignedTypeArguments(typeof(IDataTypeDescriptor<>), t))
                .Select(ta => ta.Assignments.Single())
                .Concat(DerivationConstraints.SelectMany(t => GenericMemberUtility.GetAssignedTypeArguments(typeof(IOpConversion<,>), t)).Select(ta => ta.Assignments[0]))
                .ToArray()
                .ToReadOnlyCollection();
        }

        /// <summary>
        /// The parameter's zero-based index in its declaring definition's parameter list.
        /// </summary>
        public int Position
        {
            get { return TypeArgument.GenericParameterPosition; }
        }

        public static bool SatisfiesConstraints(
            ReadOnlyCollection<OpenTypeArgument> openTypeArguments, Type[] assignedTypes)
        {
            bool isSatisfied = true;
            // assignedTypes must be indexed like openTypeArguments. A null slot fails, and the
            // loop stops at the first parameter that fails.
            for (int i = 0; isSatisfied && i < openTypeArguments.Count; i++)
            {
                OpenTypeArgument openTypeArgument = openTypeArguments[i];
                Type assignment = assignedTypes[i];
                isSatisfied = assignment != null &&
                              SatisfiesAttributeConstraints(assignment, openTypeArgument.AttributeConstraints) &&
                              openTypeArgument.DerivationConstraints.All(
                                  constraint => IsConstraintSatisfied(openTypeArguments, assignedTypes, constraint,
                                                                      assignment));
            }
            return isSatisfied;
        }

        public static bool SatisfiesAttributeConstraints(Type type, GenericParameterAttributes attributeConstraints)
        {
            if ((attributeConstraints & GenericParameterAttributes.SpecialConstraintMask) == 0)
            {
                return true;
            }

            bool result;
            var typeInfo = type.GetTypeInfo();
            // A struct constraint needs a value type that is not Nullable<T>; for example, int
            // passes and int? fails. Every value type also meets new(), so this branch needs no
            // separate constructor check.
            if (attributeConstraints.HasFlag(GenericParameterAttributes.NotNullableValueTypeConstraint))
            {
                result = typeInfo.IsValueType && Nullable.GetUnderlyingType(type) == null;
            }
            else
            {
                // isSatisfied is true here when a class constraint meets a value type, which is
                // the failing case, so result is its negation.
                bool isSatisfied = attributeConstraints.HasFlag(GenericParameterAttributes.ReferenceTypeConstraint) &&
                                   typeInfo.IsValueType;
                result = !isSatisfied;
                if (result && attributeConstraints.HasFlag(GenericParameterAttributes.DefaultConstructorConstraint))
                {
                    // Value types always meet new(), so only reference types need a public
                    // constructor found through ReflectionCompatibility.
                    result = typeInfo.IsValueType || ReflectionCompatibility.GetConstructor(type, null, Accessibility.Public) != null;
                }
            }
            return result;
        }

        public static ReadOnlyCollection<OpenTypeArgument> GetOpenTypeArguments(Type type)
        {
            // Anything that is not a generic type definition, including a closed constructed type,
            // gets the shared empty collection.
            return type.IsGenericTypeDefinition ? GetOpenTypeArguments(type.GetGenericArguments()) : NoOpenTypeArguments;
        }

        public static ReadOnlyCollection<OpenTypeArgument> GetOpenTypeArguments(MethodInfo method)
        {
            return method.IsGenericMethodDefinition ? GetOpenTypeArguments(method.GetGenericArguments()) : NoOpenTypeArguments;
        }

        private static bool IsConstraintSatisfied(
            ReadOnlyCollection<OpenTypeArgument> openTypeArguments, Type[] assignedTypes, Type constraint, Type assignment)
        {
            // Each mapping of the assignment onto the constraint is tried, and one that matches is
            // enough; an empty result fails.
            ReadOnlyCollection<TypeArgumentAssignments> taas =
                GenericMemberUtility.GetAssignedTypeArguments(constraint, assignment);
            return taas.Any(a => AreConstraintsSatisfied(openTypeArguments, assignedTypes, a));
        }

        private static bool AreConstraintsSatisfied(
            ReadOnlyCollection<OpenTypeArgument> openTypeArguments, Type[] assignedTypes,
            TypeArgumentAssignments assignment)
        {
            bool areSatisfied = true;
            for (int i = 0; areSatisfied && i < assignment.Arguments.Count; i++)
            {
                Type argument = assignment.Arguments[i];
                Type assigned = assignment.Assignments[i];
                // Each constraint argument falls into one of three cases. A bare parameter such as
                // T must equal the type assigned to T, a closed type must match exactly, and a
                // partly open type such as IList<T> is checked recursively. For example, with
                // Arguments [T], Assignments [int] and int assigned to T, the check passes.
                if (argument.IsGenericParameter)
                {
                    // A parameter that is not in this list, such as one from another definition,
                    // gives -1 and fails.
                    int index = openTypeArguments.IndexOf(o => o.TypeArgument == argument);
                    areSatisfied = index >= 0 && assigned == assignedTypes[index];
                }
                else if (!argument.GetTypeInfo().ContainsGenericParameters)
                {
                    areSatisfied = assigned == argument;
                }
                else
                {
                    areSatisfied = IsConstraintSatisfied(openTypeArguments, assignedTypes, argument, assigned);
                }
            }
            return areSatisfied;
        }

        private static ReadOnlyCollection<OpenTypeArgument> GetOpenTypeArguments(Type[] args)
        {
            OpenTypeArgument[] result = new OpenTypeArgument[args.Length];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new OpenTypeArgument(args[i]);
            }
            return result.ToReadOnlyCollection();
        }

        private static readonly ReadOnlyCollection<OpenTypeArgument> NoOpenTypeArguments =
            new OpenTypeArgument[0].ToReadOnlyCollection();
    }
}
