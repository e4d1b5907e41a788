using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
    /// <summary>
    /// Provides utilities for finding and generating closed generic members and types.
    /// </summary>
    public static class GenericMemberUtility
    {
        /// <summary>
        /// Creates a maker of closed generic types that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate generic type definitions that can be used to create
        /// a closed generic type that simultaneously matches the delegate signature and represents
        /// an assignable result type.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<TResult>> CreateTypeMaker<TResult>(params Type[] candidates)
        {
            return new GenericTypeMaker<TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic types that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate generic type definitions that can be used to create
        /// a closed generic type that simultaneously matches the delegate signature and represents
        /// an assignable result type.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, TResult>> CreateTypeMaker<T1, TResult>(params Type[] candidates)
        {
            return new GenericTypeMaker<T1, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic types that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T2">The generic type argument of the second argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate generic type definitions that can be used to create
        /// a closed generic type that simultaneously matches the delegate signature and represents
        /// an assignable result type.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, T2, TResult>> CreateTypeMaker<T1, T2, TResult>(params Type[] candidates)
        {
            return new GenericTypeMaker<T1, T2, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic types that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T2">The generic type argument of the second argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T3">The generic type argument of the third argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate generic type definitions that can be used to create
        /// a closed generic type that simultaneously matches the delegate signature and represents
        /// an assignable result type.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, T2, T3, TResult>> CreateTypeMaker<T1, T2, T3, TResult>(params Type[] candidates)
        {
            return new GenericTypeMaker<T1, T2, T3, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic types that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T2">The generic type argument of the second argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T3">The generic type argument of the third argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T4">The generic type argument of the fourth argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate generic type definitions that can be used to create
        /// a closed generic type that simultaneously matches the delegate signature and represents
        /// an assignable result type.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, T2, T3, T4, TResult>> CreateTypeMaker<T1, T2, T3, T4, TResult>(
            params Type[] candidates)
        {
            return new GenericTypeMaker<T1, T2, T3, T4, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic types that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T2">The generic type argument of the second argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T3">The generic type argument of the third argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T4">The generic type argument of the fourth argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T5">The generic type argument of the fifth argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate generic type definitions that can be used to create
        /// a closed generic type that simultaneously matches the delegate signature and represents
        /// an assignable result type.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, T2, T3, T4, T5, TResult>> CreateTypeMaker<T1, T2, T3, T4, T5, TResult>(
            params Type[] candidates)
        {
            return new GenericTypeMaker<T1, T2, T3, T4, T5, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic members that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate expressions of open generic members that can be used to
        /// create a closed generic member that simultaneously matches the declaring type as well as the
        /// return type of the delegate signature as well as its return value.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<TResult>> CreateMethodMaker<TResult>(
            params Expression<Func<TResult>>[] candidates)
        {
            return new GenericMethodMaker<TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic members that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate expressions of open generic members that can be used to
        /// create a closed generic member that simultaneously matches the declaring type as well as the
        /// return type of the delegate signature as well as its return value.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, TResult>> CreateMethodMaker<T1, TResult>(
            params Expression<Func<TResult>>[] candidates)
        {
            return new GenericMethodMaker<T1, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic members that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T2">The generic type argument of the second argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate expressions of open generic members that can be used to
        /// create a closed generic member that simultaneously matches the declaring type as well as the
        /// return type of the delegate signature as well as its return value.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, T2, TResult>> CreateMethodMaker<T1, T2, TResult>(
            params Expression<Func<TResult>>[] candidates)
        {
            return new GenericMethodMaker<T1, T2, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic members that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T2">The generic type argument of the second argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T3">The generic type argument of the third argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate expressions of open generic members that can be used to
        /// create a closed generic member that simultaneously matches the declaring type as well as the
        /// return type of the delegate signature as well as its return value.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, T2, T3, TResult>> CreateMethodMaker<T1, T2, T3, TResult>(
            params Expression<Func<TResult>>[] candidates)
        {
            return new GenericMethodMaker<T1, T2, T3, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic members that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T2">The generic type argument of the second argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T3">The generic type argument of the third argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T4">The generic type argument of the fourth argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate expressions of open generic members that can be used to
        /// create a closed generic member that simultaneously matches the declaring type as well as the
        /// return type of the delegate signature as well as its return value.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, T2, T3, T4, TResult>> CreateMethodMaker<T1, T2, T3, T4, TResult>(
            params Expression<Func<TResult>>[] candidates)
        {
            return new GenericMethodMaker<T1, T2, T3, T4, TResult>(candidates);
        }

        /// <summary>
        /// Creates a maker of closed generic members that conform to the specified delegate signature.
        /// </summary>
        /// <typeparam name="T1">The generic type argument of the first argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T2">The generic type argument of the second argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T3">The generic type argument of the third argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T4">The generic type argument of the fourth argument to the specified delegate signature.</typeparam>
        /// <typeparam name="T5">The generic type argument of the fifth argument to the specified delegate signature.</typeparam>
        /// <typeparam name="TResult">The generic result argument of the specified delegate signature.</typeparam>
        /// <param name="candidates">The candidate expressions of open generic members that can be used to
        /// create a closed generic member that simultaneously matches the declaring type as well as the
        /// return type of the delegate signature as well as its return value.</param>
        /// <returns>A maker of closed generic types that can be invoked by
        /// specifying the generic type arguments that resolve it to a non-open generic type.</returns>
        public static IGenericMaker<Func<T1, T2, T3, T4, T5, TResult>> CreateMethodMaker<T1, T2, T3, T4, T5, TResult>(
            params Expression<Func<TResult>>[] candidates)
        {
            return new GenericMethodMaker<T1, T2, T3, T4, T5, TResult>(candidates);
        }

        /// <summary>
        /// Gets the collection of compatible argument assignments that can be achieved by
        /// assigning the specified base type to the specified derived type, including
        /// supporting generic constraints.
        /// </summary>
        /// <remarks>
        /// When the specified base type is generic type definition and the specified
        /// derived type is a closed generic type, the resulting argument assignment stores
        /// the assigned arguments in a position that is aligned with the base generic type
        /// definition's generic argument list. For example, the argument <see langword="int"/>
        /// will be listed as <c>G{int}</c> at position 2 if the base type is <c>SomeType{X,Y,G}</c>
        /// where <c>G</c> is a generic type argument.
        /// 
        /// This method will attempt to infer compatibility not just for generic base types, but
        /// generic derived types as well. For example, consider the derived type <c>IList{List{X}}</c>.
        /// Any generic type definition that is potentially assignable to this type will be tested
        /// to determine if there are assignable arguments, starting with this example's scenario:
        /// the base type <c>IList{List{IList{T}}}</c> will return an assignment from <c>T</c> to
        /// <c>X</c> when the <see cref="TypeArgumentAssignments.Arguments"/> and
        /// <see cref="TypeArgumentAssignments.Assignments"/> properties are compared,
        /// respectively, with the open base type <c>IList{List{IList{T}}}</c> to the closed
        /// derived type <c>IList{List{X}}</c>. 
        /// </remarks>
        /// <param name="baseType">The type to assign generic arguments from.</param>
        /// <param name="derivedType">The type to assign generic arguments to.</param>
        /// <returns>The collection of generic type argument assignments available to assign
        /// the specified <paramref name="baseType"/> to the specified <paramref name="derivedType"/>.
        /// Each type argument assignment reflects a particular inheritance hierarchy of the specified
        /// <paramref name="baseType"/> as derived from the specified <paramref name="derivedType"/>.</returns>
        public static ReadOnlyCollection<TypeArgumentAssignments> GetAssignedTypeArguments(
            Type baseType, Type derivedType)
        {
            // base Z<X, Y> <- derived X<Y, Z>
            // base interface IZ<X, Y> <- derived interface X<Y, Z>

            DalneLix.GuardParam(baseType, nameof(baseType)).NotNull();
            DalneLix.GuardParam(derivedType, nameof(derivedType)).NotNull();
            // The key is ordered: (A, B) and (B, A) are different entries, because base and
            // derived roles are not symmetric.
            var key = new KeyValuePair<Type, Type>(baseType, derivedType);
            var cache = s_assignedTypeArgumentsResults.Value;
            return cache[key];
        }

        /// <summary>
        /// Determines whether the type arguments of an open base type are compatible with the
        /// type arguments of a potential base type.
        /// </summary>
        /// <param name="initialArguments">The initial type argument list, typically as returned by
        /// the <see cref="Type.GetGenericArguments"/> method of a type.</param>
        /// <param name="values">The type argument list to compare to the initial type argument list.</param>
        /// <returns><see langword="true" /> if every initial type argument that is not a generic parameter
        /// either equals the corresponding value or is an open generic type with the same generic type
        /// definition whose arguments can be assigned from the value; otherwise, <see langword="false"/>.</returns>
        private static bool AreTypeArgumentsIdentical(Type[] initialArguments, Type[] values)
        {
            var isCompatible = true;
            // Positions holding a generic parameter are skipped, because they accept anything here
            // and are checked against constraints later. A non-parameter position must either be
            // the same type or be a partly open generic of the same definition that can
            // recursively bind to the value, for example List<T> against List<int>.
            for (var index = 0; isCompatible && index < initialArguments.Length; index++)
            {
                var initialArgument = initialArguments[index];
                if (!initialArgument.IsGenericParameter)
                {
                    // values is indexed with the same positions as initialArguments. The caller
                    // passes two argument lists of one generic definition, so the lengths match.
                    var valueArgument = values[index];
                    isCompatible = initialArgument == valueArgument
                        || initialArgument.GetTypeInfo().ContainsGenericParameters
                        && valueArgument.GetTypeInfo().IsGenericType
                        && initialArgument.GetGenericTypeDefinition() == valueArgument.GetGenericTypeDefinition()
                        && GenericMemberUtility.GetAssignedTypeArguments(initialArgument, valueArgument).Any();
                }
            }

            return isCompatible;
        }

        /// <summary>
        /// Determines whether the specified derived type satisfies the attribute and derivation
        /// constraints of the specified generic parameter.
        /// </summary>
        /// <param name="genericParameter">The generic parameter whose constraints are checked.</param>
        /// <param name="derivedType">The type to assign to the generic parameter.</param>
        /// <returns><see langword="true"/> if the specified <paramref name="derivedType"/> satisfies all
        /// constraints of the specified <paramref name="genericParameter"/>; otherwise, <see langword="false"/>.</returns>
        private static bool IsGenericParameterAssignable(Type genericParameter, Type derivedType)
        {
            var genericParameterInfo = genericParameter.GetTypeInfo();
            // Attribute constraints such as class, struct and new() are checked first, and the
            // more costly derivation check runs only if they pass.
            var satisfiesConstraints = OpenTypeArgument.SatisfiesAttributeConstraints(
                derivedType, genericParameterInfo.GenericParameterAttributes);
            if (satisfiesConstraints)
            {
                var constraints = genericParameterInfo.GetGenericParameterConstraints();
                // Each derivation constraint must be reachable from derivedType through at least
                // one inheritance path. A parameter with no derivation constraints passes on
                // attributes alone, because All is true for an empty sequence.
                satisfiesConstraints = constraints
                    .All(constraint => GenericMemberUtility.GetAssignedTypeArguments(constraint, derivedType).Any());
            }

            return satisfiesConstraints;
        }
        /// <summary>
        /// One shared empty result, so failed lookups do not allocate a new collection every time.
        /// </summary>
        private static readonly ReadOnlyCollection<TypeArgumentAssignments> s_emptyTypeArgumentAssignments =
            new TypeArgumentAssignments[0].ToReadOnlyCollection();
        #region Cached Methods

        /// <summary>
        /// The result cache is thread-local. Each thread builds its own map, so no locking is
        /// needed, at the price of computing the same pair again on each thread. Lookups recurse
        /// through GetAssignedTypeArguments for element types and constraint types, so the factory
        /// re-enters this same map while it is building an entry.
        /// </summary>
        private static readonly ThreadLocal<LazyLocalMap<KeyValuePair<Type, Type>, ReadOnlyCollection<TypeArgumentAssignments>>>
            s_assignedTypeArgumentsResults =
                new ThreadLocal<LazyLocalMap<KeyValuePair<Type, Type>, ReadOnlyCollection<TypeArgumentAssignments>>>(
                    () => new LazyLocalMap<KeyValuePair<Type, Type>, ReadOnlyCollection<TypeArgumentAssignments>>(p =>
                            {
                                var baseType = p.Key;
                                var derivedType = p.Value;
                                
                                // A type with no open parameters anywhere in it can only be tested
                                // with plain assignability. There is nothing left to infer.
                                if (!baseType.GetTypeInfo().ContainsGenericParameters)
                                {
                                    // baseType is closed
                                    if (baseType.GetTypeInfo().IsAssignableFrom(derivedType.GetTypeInfo()))
                                    {
                                        // For a closed array, the element type plays the role of
                                        // the single type argument, so that array and generic
                                        // cases both report their argument lists in Arguments and
                                        // Assignments.
                                        var typeArguments = baseType.IsArray
                                            ? new[] { baseType.GetElementType() }
                                            : baseType.GetTypeInfo().GetGenericArguments();
                                        // Arguments and Assignments are the same array here, which
                                        // marks every position as already settled. Its entries are
                                        // never generic parameters, so TryAssign adds nothing from
                                        // it.
                                        return new[]
                                        {
                                            new TypeArgumentAssignments(
                                                baseType, baseType, derivedType, typeArguments, typeArguments)
                                        }.ToReadOnlyCollection();
                                    }

                                    return s_emptyTypeArgumentAssignments;
                                }

                                // A bare generic parameter matches any type that meets its
                                // attribute and derivation constraints. The result binds that
                                // parameter to the derived type.
                                if (baseType.IsGenericParameter)
                                {
                                    // baseType is a generic parameter: is derivedType assignable to its constraints?
                                    if (GenericMemberUtility.IsGenericParameterAssignable(baseType, derivedType))
                                    {
                                        return new[]
                                        {
                                            new TypeArgumentAssignments(
                                                baseType, derivedType, derivedType,
                                                new[] { baseType }, new[] { derivedType })
                                        }.ToReadOnlyCollection();
                                    }

                                    return s_emptyTypeArgumentAssignments;
                                }

                                if (baseType.IsArray)
                                {
                                    // Arrays match only arrays of the same rank. An int[] never
                                    // binds to T[,].
                                    if (derivedType.IsArray && baseType.GetArrayRank() == derivedType.GetArrayRank())
                                    {
                                        // Only the first assignment of the element types is used
                                        var baseElementType = baseType.GetElementType();
                                        var derivedElementType = derivedType.GetElementType();
                                        var innerAssignments = GenericMemberUtility.GetAssignedTypeArguments(
                                            baseElementType, derivedElementType);
                                        if (innerAssignments.Count > 0)
                                        {
                                            var innerAssignment = innerAssignments[0];
                                            return new[]
                                            {
                                                new TypeArgumentAssignments(
                                                    baseType, derivedType, derivedType,
                                                    new[] { innerAssignment.BaseType },
                                                    new[] { innerAssignment.DerivedType })
                                            }.ToReadOnlyCollection();
                                        }

                                        return s_emptyTypeArgumentAssignments;
                                    }

                                    return s_emptyTypeArgumentAssignments;
                                }

                                // potential base types: derived and its base types/interfaces of those that
                                // match the declaring type of the parameterized base type (generic type
                                // definition) as well as the list of types assigned to the base type's
                                // generic parameter types (generic arguments list).
                                var types = new List<Type>();
                                // For an interface base, the candidates are the derived type's
                                // interfaces. For a class base, they are the chain of base classes
                                // starting with the derived type itself, up to object.
                                if (baseType.GetTypeInfo().IsInterface)
                                {
                                    types.AddRange(derivedType.GetInterfaces());
                                    // An interface is not included in its own GetInterfaces result
                                    if (derivedType.GetTypeInfo().IsInterface)
                                    {
                                        types.Add(derivedType);
                                    }
                                }
                                else
                                {
                                    // Base Types:
                                    for (var type = derivedType;
                                         type != null;
                                         type = type.GetTypeInfo().BaseType)
                                    {
                                        types.Add(type);
                                    }
                                }

                                // From here on, baseType is an open constructed or definition
                                // generic type, because closed types, generic parameters and
                                // arrays have all been handled above.
                                var baseTypeDefinition = baseType.GetGenericTypeDefinition();
                                var baseTypeArguments = baseType.GetTypeInfo().GetGenericArguments();

                                var assignments = new List<TypeArgumentAssignments>();
                                foreach (var potentialBaseType in types)
                                {
                                    var potentialBaseTypeDefinition = potentialBaseType.GetTypeInfo();
                                    // is base type a generic type and does it have same declaring type
                                    // as specified base type?
                                    if (potentialBaseTypeDefinition.IsGenericType &&
                                        baseTypeDefinition == potentialBaseType.GetGenericTypeDefinition())
                                    {
                                        // If so, make sure that all generic argument types are either
                                        // assignable to each other or are compatible via a generic
                                        // constraint as opposed to being an incompatibly closed generic type
                                        // argument types of the same generic type definition or an incompatibly
                                        // generic parameter against an incompatibly closed generic type argument
                                        // type of the same generic type definition.
                                        var potentialBaseTypeArguments = potentialBaseTypeDefinition.GetGenericArguments();
                                        // The definitions already match, so this only rejects
                                        // pairs whose fixed, non-parameter arguments disagree.
                                        if (GenericMemberUtility.AreTypeArgumentsIdentical(
                                            baseTypeArguments, potentialBaseTypeArguments))
                                        {
                                            // One entry is kept per matching base type or
                                            // interface. A type that implements IX<int> and
                                            // IX<string> yields two assignments, and callers try
                                            // each of them.
                                            assignments.Add(new TypeArgumentAssignments(
                                                baseType, potentialBaseType, derivedType,
                                                baseTypeArguments, potentialBaseTypeArguments));
                                        }
                                    }
                                }

                                // An empty collection means no inheritance path links derivedType
                                // to baseType.
                                return assignments.ToReadOnlyCollection();
                            }
                        ));

        #endregion

        /// <summary>
        /// Provides a base implementation to create closed instances of open generic members.
        /// </summary>
        /// <typeparam name="TDelegate">The delegate type that represents the signature of a
        /// closed generic member or type.</typeparam>
        /// <typeparam name="TMember">The member type that is being selected.</typeparam>
        private abstract class GenericMaker<TDelegate, TMember> : IGenericMaker<TDelegate>
            where TDelegate : class
            where TMember : MemberInfo
        {
            /// <summary>
            /// Gets the specified number of arguments that must be passed as constructor or method
            /// invocation arguments.
            /// </summary>
            protected static int InvokerArgumentCount
            {
                // The delegate's last generic argument is its result type, so the invocation
                // arguments are all the others. Func<T1, T2, TResult> gives 2.
                get { return InvokerArgumentTypes.Count - 1; }
            }

            /// <summary>
            /// Computed once per closed maker type, from the Func type arguments, for example { T1,
            /// TResult }.
            /// </summary>
            protected static readonly ReadOnlyCollection<Type> InvokerArgumentTypes =
                typeof(TDelegate).GetTypeInfo().GetGenericArguments().ToReadOnlyCollection();

            protected sealed class Candidate
            {
                public readonly TMember Member;
                public readonly ReadOnlyCollection<OpenTypeArgument> OpenTypeArguments;

                private Candidate(TMember member,
                    ReadOnlyCollection<OpenTypeArgument> openTypeArguments)
                {
                    Member = member;
                    OpenTypeArguments = openTypeArguments;
                }

                public static ReadOnlyCollection<Candidate> GetCandidates(
                    TMember[] candidates,
                    Func<TMember, ReadOnlyCollection<OpenTypeArgument>> getOpenTypeArguments)
                {
                    return Array.ConvertAll(candidates,
                        c => new Candidate(c, getOpenTypeArguments(c))).ToReadOnlyCollection();
                }
            }
            
            private readonly ReadOnlyCollection<MemberInfo> m_candidates;
            private readonly ReadOnlyCollection<Candidate> m_resolvedCandidates;
            private readonly LazyMap<KnownTypeArgument[], Tuple<TDelegate, Type[]>> m_closedMemberCache;
            private IDictionary m_knownTypeCache;

            protected abstract ReadOnlyCollection<Candidate> GetCandidates(TMember[] candidates);

            /// <summary>
            /// Determines whether the specified member is an open generic type definition.
            /// </summary>
            /// <param name="member">A member provided as a candidate.</param>
            /// <returns><see langword="true"/> if the specified member itself represents an open generic type definition;
            /// otherwise, <see langword="false"/>.</returns>
            protected abstract bool IsGenericMemberDefinition(TMember member);

            /// <summary>
            /// Creates a closed generic member from the specified member and type arguments.
            /// </summary>
            /// <param name="member">A member provided as a candidate.</param>
            /// <param name="typeArguments">The list of type arguments to substitute for the member's
            /// generic type parameter arguments, respectively.</param>
            /// <returns>The closed generic member created from the provided arguments.</returns>
            protected abstract TMember MakeGenericMember(TMember member, Type[] typeArguments);

            /// <summary>
            /// Creates a new instance of the <see cref="GenericMaker{TDelegate, TMember}"/> class.
            /// </summary>
            /// <param name="candidates">The collection of candidate members that, if valid, generate
            /// a closed generic instance.</param>
            protected GenericMaker(TMember[] candidates)
            {
                var assert = DalneLix.GuardParam(candidates, nameof(candidates))
                    .NotNull()
                    .NotEmpty()
                    .NoNullElements();
                m_candidates = candidates.ToReadOnlyCollection<MemberInfo>();
                m_resolvedCandidates = GetCandidates(candidates);

                // Only the first candidate must have open type arguments. Later candidates may be
                // fully closed, in which case GetClosedMember returns them unchanged once a
                // complete argument set exists.
                assert.Satisfies(
                    m_resolvedCandidates[0].OpenTypeArguments.Any(),
                    "Initial candidate does not have any open generic type arguments to resolve: {0}",
                    m_resolvedCandidates[0].Member);

                // Keys are compared element by element, so two separately allocated argument
                // arrays with equal contents share one cache entry.
                m_closedMemberCache = new LazyMap<KnownTypeArgument[], Tuple<TDelegate, Type[]>>(
                    MakeCore, ArrayEqualityComparer<KnownTypeArgument>.Instance);
            }

            /// <summary>
            /// Gets a value indicating whether caching of <see cref="Type"/> pairs is
            /// occurring to avoid performing the same expensive operations more than once.
            /// </summary>
            /// <returns><c>true</c> if all expensive operations are automatically re-used
            /// if passed the same <see cref="Type"/> twice; otherwise, <c>false</c> if any and
            /// all operations are performed each time requested.</returns>
            public bool IsCaching
            {
                get { return m_closedMemberCache.IsCaching; }
            }

            /// <summary>
            /// Gets the members being selected from either the caching maps or the creation
            /// of a new instance based upon the generic publi member type definition being requested.
            /// </summary>
            public ReadOnlyCollection<MemberInfo> Candidates
            {
                get { return m_candidates; }
            }

            /// <summary>
            /// Returns a <see cref="System.String"/> that represents this instance.
            /// </summary>
            /// <returns>
            /// A <see cref="System.String"/> that represents this instance.
            /// </returns>
            public override string ToString()
            {
                return "{0}: Candidates={1}, IsCaching={2}".FormatWithCurrentCulture(
                    GetType().GetDisplayName(), Candidates.Count, IsCaching);
            }

            /// <summary>
            /// Disables the caching of all specializations.
            /// </summary>
            /// <remarks>
            /// This method also clears the existing cache.
            /// </remarks>
            /// <returns>The current maker of generic members or types.</returns>
            public IGenericMaker<TDelegate> DisableCaching()
            {
                m_closedMemberCache.DisableCaching();
                return this;
            }

            /// <summary>
            /// Adds a specific specialization to the cache for the specified type arguments.
            /// </summary>
            /// <remarks>
            /// When the cached entry is later requested, the specialization is returned only if the
            /// descriptor types of the requested arguments match the expected descriptor types;
            /// otherwise a new specialization is created.
            /// </remarks>
            /// <param name="specialization">The specialization to cache.</param>
            /// <param name="expectedTypeArguments">The type arguments expected to be passed
            /// to the specialization. Once the arguments match this set, the cached specialization
            /// is returned. The <see cref="Tuple{T1,T2}.Item1"/> of each item represents
            /// the known type argument while the <see cref="Tuple{T1,T2}.Item2"/>
            /// represents the expected descriptor type of <see cref="Tuple{T1,T2}.Item1"/>; an item of
            /// <see langword="null"/> indicates any type.</param>
            /// <returns>The current maker of generic members or types.</returns>
            public IGenericMaker<TDelegate> Cache(TDelegate specialization,
                params Tuple<Type, Type>[] expectedTypeArguments)
            {
                // Every non-null pair must name a known type in Item1, while Item2 may be null. A
                // null pair leaves both slots null, which stands for "any type" at that position.
                var cacheKey = DalneLix.GuardParam(expectedTypeArguments, nameof(expectedTypeArguments))
                    .NotNull()
                    .ElementSatisfies(expectedTypeArguments.IndexOf(pair => pair != null && pair.Item1 == null),
                        "The known data type must be specified for all non-null expected type arguments.");
                var length = expectedTypeArguments.Length;
                var localTypes = new Type[length];
                var knownTypes = new Type[length];

                for (var index = 0; index < length; index++)
                {
                    var argument = expectedTypeArguments[index];
                    if (argument != null)
                    {
                        localTypes[index] = argument.Item1;
                        knownTypes[index] = argument.Item2;
                    }
                }

                var key = KnownTypeArgument.GetArguments(localTypes);
                // Pre-seeding refuses a key that is already present. An existing specialization is
                // never silently replaced by this call.
                cacheKey.Satisfies(!m_closedMemberCache.CurrentlyContainsKey(key),
                    "An entry for the specified known type arguments has already been created.");

                // The stored known types act as a guard. Make returns this specialization only if
                // the descriptor types of the real arguments match them.
                m_closedMemberCache[key] = Tuple.Create(specialization, knownTypes);
                return this;
            }

            /// <summary>
            /// Nominates the delegate of the closed generic member or type corresponding to
            /// being selected from the Open candidates.
            /// </summary>
            /// <param name="knownTypeArgument">The known type to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified type.</param>
            /// <returns>The delegate of the closed generic member or type.</returns>
            public TDelegate Make(Type knownTypeArgument)
            {
                var knownType = knownTypeArgument;
                // m_knownTypeCache holds a dictionary for only one key shape at a time. If a
                // different Make overload was used first, the cast yields null, a full Make runs,
                // and StoreCache replaces the dictionary with one keyed by this overload's shape.
                // Calls that alternate between arities therefore keep rebuilding the fast-path
                // cache.
                var cache = m_knownTypeCache as
                    NIConcurrentDictionary<Type, TDelegate>;
                TDelegate handler;
                if (cache == null || !cache.TryGetValue(knownType, out handler))
                {
                    // Falls through to the array overload, which goes through the main LazyMap
                    // cache. This dictionary only saves building the KnownTypeArgument key on
                    // repeat calls.
                    handler = Make(new[] { knownTypeArgument });
                    StoreCache(cache, knownType, handler);
                }
                return handler;
            }

            /// <summary>
            /// Nominates the delegate of the closed generic member or type corresponding to
            /// being selected from the Open candidates.
            /// </summary>
            /// <param name="knownTypeArgument1">The known type to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified type.</param>
            /// <param name="knownTypeArgument2">The known type to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified type.</param>
            /// <returns>The delegate of the closed generic member or type.</returns>
            public TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2)
            {
                var knownTypes = new TypePair(knownTypeArgument1, knownTypeArgument2);
                var cache = m_knownTypeCache as
                    NIConcurrentDictionary<TypePair, TDelegate>;
                TDelegate handler;
                if (cache == null || !cache.TryGetValue(knownTypes, out handler))
                {
                    handler = Make(new[] { knownTypeArgument1, knownTypeArgument2 });
                    StoreCache(cache, knownTypes, handler);
                }
                return handler;
            }

            /// <summary>
            /// Nominates the delegate of the closed generic member or type corresponding to
            /// being selected from the Open candidates.
            /// </summary>
            /// <param name="knownTypeArgument1">The known type to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified type.</param>
            /// <param name="knownTypeArgument2">The known type to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified type.</param>
            /// <param name="knownTypeArgument3">The known type to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified type.</param>
            /// <returns>The delegate of the closed generic member or type.</returns>
            public TDelegate Make(Type knownTypeArgument1, Type knownTypeArgument2, Type knownTypeArgument3)
            {
                var knownTypes = new TypeTriple(knownTypeArgument1, knownTypeArgument2, knownTypeArgument3);
                var cache = m_knownTypeCache as
                    NIConcurrentDictionary<TypeTriple, TDelegate>;
                TDelegate handler;
                if (cache == null || !cache.TryGetValue(knownTypes, out handler))
                {
                    handler = Make(new[] { knownTypeArgument1, knownTypeArgument2, knownTypeArgument3 });
                    StoreCache(cache, knownTypes, handler);
                }
                return handler;
            }

            /// <summary>
            /// Nominates the delegate of the closed generic member or type corresponding to
            /// being selected from the Open candidates.
            /// </summary>
            /// <param name="knownTypeArguments">The list of known types to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified set of types.</param>
            /// <returns>The delegate of the closed generic member or type.</returns>
            public TDelegate Make(params Type[] knownTypeArguments)
            {
                DalneLix.GuardParam(knownTypeArguments, nameof(knownTypeArguments)).NotNull();

                // The LazyMap builds the entry through MakeCore on first access, so an unseen key
                // never comes back missing.
                var key = KnownTypeArgument.GetArguments(knownTypeArguments);

                var tuple = m_closedMemberCache[key];
                var knownTypes = tuple.Item2;

                // Look for value matched on second or more probe of cache items.
                if (knownTypes.Length != 0)
                {
                    var matchesKnownTypes = true;
                    // The loop runs over the seeded length and indexes into the caller's array.
                    // The caller must therefore pass at least as many arguments as were given to
                    // Cache.
                    for (var index = 0; matchesKnownTypes && index < knownTypes.Length; index++)
                    {
                        var knownTypeArg = knownTypeArguments[index];
                        var cachedKnownTypeArg = knownTypes[index];
                        // A null argument gives a null descriptor, which matches a slot seeded
                        // with a null descriptor type.
                        var knownTypeDescriptor = knownTypeArg.GetValueOrDefault(
                            DataTypeDescriptors.GetDescriptorType);
                        matchesKnownTypes = cachedKnownTypeArg == knownTypeDescriptor;
                    }

                    // Cache nominated closed generic versions of same delegate.
                    tuple = matchesKnownTypes
                        ? Tuple.Create(tuple.Item1, ReflectionCompatibility.EmptyTypes)
                        : MakeCore(key);
                    m_closedMemberCache[key] = tuple;
                }
                
                var result = tuple.Item1;
                return result;
            }


            /// <summary>
            /// Attempts to bind each parameter of the specified method based upon the arguments of the delegate.
            /// </summary>
            /// <param name="memberParameters">The parameters of the method being invoked by the delegate.</param>
            /// <param name="bodyArguments">The expressions that represent the argument list of the body
            /// expression of the delegate lambda expression.</param>
            /// <param name="lambdaArguments">The parameter expressions that represent the argument list of
            /// the delegate lambda expression.</param>
            /// <returns><see langword="true"/> if a delegate argument exists for each parameter of the specified method;
            /// otherwise, <see langword="false"/>.</returns>
            private static bool TryBindMethodParameters(ParameterInfo[] memberParameters,
                out Expression[] bodyArguments, out ParameterExpression[] lambdaArguments)
            {
                // Both arrays are sized by the delegate's argument count. memberParameters must
                // have at least that many entries, which GetCandidateMembers and
                // GetConstructorInvocations ensure by filtering on the exact parameter count.
                bodyArguments = new Expression[InvokerArgumentCount];
                lambdaArguments = new ParameterExpression[InvokerArgumentCount];

                for (var index = 0; index < InvokerArgumentCount; index++)
                {
                    var lambdaType = InvokerArgumentTypes[index];
                    var parameter = memberParameters[index];
                    var memberType = parameter.ParameterType;

                    // A member parameter is accepted only if the delegate argument type can hold
                    // it. The member parameter may be narrower than the lambda parameter, and is
                    // then reached through an explicit cast.
                    var value = lambdaType.IsAssignableFrom(memberType);
                    if (value)
                    {
                        lambdaArguments[index] = Expression.Parameter(lambdaType, parameter.Name);

                        // Check if lambda type inherits from member type
                        bodyArguments[index] = memberType.IsAssignableFrom(lambdaType)
                            ? lambdaArguments[index].AssertType<Expression>()
                            // Convert the lambda argument to the member parameter type
                            : Expression.Convert(lambdaArguments[index], memberType);
                    }
                    else
                    {
                        // Both outputs are nulled on failure, so a caller never sees a half-filled
                        // binding.
                        lambdaArguments = null;
                        bodyArguments = null;
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Creates the output from the given key, candidates, resolved candidates, and known type arguments.
            /// </summary>
            /// <param name="knownTypeArguments">The list of known types to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified set of types.</param>
            /// <returns>A delegate of the type indicated.</returns>
            private Tuple<TDelegate, Type[]> MakeCore(KnownTypeArgument[] knownTypeArguments)
            {
                var result = MakeCore(m_resolvedCandidates, knownTypeArguments);
                return Tuple.Create(result, ReflectionCompatibility.EmptyTypes);
            }

            /// <summary>
            /// Makes the core closed generic type or member using the specified candidates and known type arguments.
            /// </summary>
            /// <param name="candidates">The list of candidate member infos.</param>
            /// <param name="knownTypeArguments">The list of known types to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified set of types.</param>
            /// <returns>A delegate of the type indicated.</returns>
            protected abstract TDelegate MakeCore(
                ReadOnlyCollection<Candidate> candidates, KnownTypeArgument[] knownTypeArguments);

            /// <summary>
            /// Gets the closed generic member from the given candidate and known type arguments.
            /// </summary>
            /// <param name="candidate">The instance of a <see cref="Candidate"/> class that contains information
            /// about the member and its associated open generic type arguments.</param>
            /// <param name="knownTypeArguments">The list of known types to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified set of types.</param>
            protected TMember GetClosedMember(Candidate candidate,
                KnownTypeArgument[] knownTypeArguments)
            {
                var member = candidate.Member;
                foreach (var typeArguments in GetClosedTypeArgumentSets(
                    candidate.OpenTypeArguments, knownTypeArguments))
                {
                    if (typeArguments != null)
                    {
                        try
                        {
                            // A closed member is returned on the first argument set that closes
                            // it, so the order of sets from the worklist decides which closing
                            // wins.
                            return IsGenericMemberDefinition(member)
                                        ? MakeGenericMember(member, typeArguments)
                                        : member;
                        }
                        catch (ArgumentException ex)
                        {
                            // Generic constraints not satisfied
                            // Try next assignment
                            NationalInstruments.Internal.Log.Error(
                                "Generic Maker", ex);
                        }
                    }
                }

                // Null means no inferred argument set could close this candidate. MakeCore then
                // moves on to the next candidate.
                return null;
            }

            protected static TDelegate MakeInvoker(Type closedType, MethodBase member, ParameterInfo[] memberParameters)
            {
                Expression[] bodyArguments;
                ParameterExpression[] lambdaArguments;
                if (TryBindMethodParameters(memberParameters, out bodyArguments, out lambdaArguments))
                {
                    Type resultType;
                    Expression invokerBody;

                    var constructor = member as ConstructorInfo;
                    if (constructor != null)
                    {
                        // The proxy constructor is compared by reference. It does not belong to
                        // closedType and only marks "use the default value", so the expression
                        // builds default(closedType) through Expression.New(Type) instead of
                        // calling a constructor.
                        if (ReferenceEquals(constructor,
                            GenericMemberUtility.StructParameterlessConstructorProxy.Value.Key))
                        {
                            resultType = closedType;
                            invokerBody = Expression.New(resultType);
                        }
                        else
                        {
                            // The result type comes from the constructor's declaring type, not
                            // from closedType, so that it reflects the type whose constructor is
                            // really called.
                            resultType = constructor.DeclaringType;
                            invokerBody = Expression.New(constructor, bodyArguments);
                        }
                    }
                    else
                    {
                        // When we generate our method body expression,
                        // we need to access the generic method definition
                        var method = member.AssertType<MethodInfo>();
                        resultType = method.ReturnType;
                        invokerBody = Expression.Call(method, bodyArguments);
                    }

                    // A value-type result must be boxed or converted to the delegate's result
                    // type, for example an int result for Func<object>. Reference results need no
                    // conversion, because Expression.Lambda accepts a body whose type is
                    // assignable to the result type.
                    if (resultType.GetTypeInfo().IsValueType)
                    {
                        var resultTypeArg = InvokerArgumentTypes.Last() /* Action<TResult>, Func<TResult>, etc. */;
                        if (resultType != resultTypeArg)
                        {
                            invokerBody = Expression.Convert(invokerBody, resultTypeArg);
                        }
                    }

                    var lambda = Expression.Lambda<TDelegate>(invokerBody, lambdaArguments);
                    // Compile is costly. It runs once per key and is then cached by the LazyMap
                    // and the known-type dictionary.
                    return lambda.Compile();
                }

                return null;
            }

            /// <summary>
            /// Initializes the assigned type arguments to associate with the open type arguments.
            /// </summary>
            /// <param name="openTypeArguments">The open type arguments to initialize.</param>
            /// <param name="knownTypeArguments">The known type arguments to use to assign to the
            /// open type arguments</param>
            /// <returns>The collection of open type arguments to associate sets of known type arguments
            /// arguments.</returns>
            private static IEnumerable<Type[]> GetClosedTypeArgumentSets(
                ReadOnlyCollection<OpenTypeArgument> openTypeArguments, KnownTypeArgument[] knownTypeArguments)
            {
                // The initial array has one slot per open type argument, with the known arguments
                // put in place. The remaining slots stay null for inference to fill.
                var initialKnownTypes = KnownTypeArgument.InitializeAssignedTypes(
                    openTypeArguments.Count, knownTypeArguments);
                return CreateClosedArgumentAssignments(
                    openTypeArguments, initialKnownTypes);
            }

            /// <summary>
            /// Stores the specified result in the known type cache, creating the cache if needed.
            /// </summary>
            /// <typeparam name="TKey">The type of the key.</typeparam>
            /// <param name="cache">The cache.</param>
            /// <param name="key">The key.</param>
            /// <param name="result">The result.</param>
// ReSharper disable once SuggestBaseTypeForParameter
            private void StoreCache<TKey>(NIConcurrentDictionary<TKey, TDelegate> cache, TKey key, TDelegate result)
            {
                // If caching has been disabled, exit before adding to cache
                if (!IsCaching)
                {
                    return;
                }

                // Create the cache if not yet initialized
                if (cache == null)
                {
                    // Use a concurrent dictionary for thread safety
                    m_knownTypeCache = cache = new NIConcurrentDictionary<TKey, TDelegate>();
                }
                
                cache[key] = result;
            }

            /// <summary>
            /// Gets the assigned value of a particular generic parameter type.
            /// </summary>
            /// <remarks>
            /// If no type has been assigned to the type parameter with the provided position,
            /// null is returned.
            /// </remarks>
            /// <param name="assignedTypes">Array of previously assigned arguments.</param>
            /// <param name="parameter">The parameter to retrieve.</param>
            /// <returns>The assigned value of the parameter.</returns>
            private static Type GetAssignedValue(Type[] assignedTypes, Type parameter)
            {
                // GenericParameterPosition indexes the member's own parameter list. It only lines
                // up with assignedTypes when the parameter belongs to the candidate being closed.
                var position = parameter.GenericParameterPosition;
                var value = position >= 0
                                ? assignedTypes[position]
                                : null;
                return value;
            }

            private static Type GetAssignedValue(Type[] assignedTypes, OpenTypeArgument argument)
            {
                // Descriptor type assignments are tried in order. A generic-parameter entry is
                // replaced with its assigned value, and unresolved entries are skipped, so the
                // first resolvable one wins.
                var candidateTypes = from type in argument.DescriptorTypeAssignments
                          // Resolve generic parameters from the already assigned types
// ReSharper disable once SuggestBaseTypeForParameter
                          select type.IsGenericParameter ? GetAssignedValue(assignedTypes, type) : type
                          into kt
                          where kt != null
                          select kt;

                var firstType = candidateTypes.FirstOrDefault();
                // Interfaces do not yield a descriptor type here. If the first resolvable
                // candidate is an interface, the result is null and the slot stays unknown even
                // when later candidates are concrete.
                var descriptorType = firstType != null && !firstType.GetTypeInfo().IsInterface
                    ? DataTypeDescriptors.GetDescriptorType(firstType)
                    : null;
                return descriptorType;
            }

            /// <summary>
            /// Gets the collection of assigned arguments from the given open type arguments.
            /// </summary>
            /// <param name="openTypeArguments">The list of open generic type arguments.</param>
            /// <param name="knownTypes">The list of initial type arguments which may be updated
            /// if unknown and otherwise assignable.</param>
            /// <returns>The assigned argument list.</returns>
            private static IList<TypeArgumentAssignments> GetAssignedArguments(
                IEnumerable<OpenTypeArgument> openTypeArguments, Type[] knownTypes)
            {
                // The set uses an equivalence comparer on Arguments and Assignments only.
                // Identical bindings reached through different base types count once, which keeps
                // the permutation count, n!, from growing.
                var assignedArguments = new HashSet<TypeArgumentAssignments>(
                    TypeArgumentAssignmentsEquivalenceComparer.Instance);
                foreach (var openTypeArgument in openTypeArguments)
                {
                    var index = openTypeArgument.Position;
                    // Infer the known type argument from the descriptor type assignments
                    // when it was not provided.
                    if (knownTypes[index] == null)
                    {
                        knownTypes[index] = GetAssignedValue(knownTypes, openTypeArgument);
                        if (knownTypes[index] == null)
                        {
                            // If still not satisfied, move on
                            continue;
                        }
                    }

                    foreach (var type in openTypeArgument.DerivationConstraints)
                    {
                        // Get all the constraint assignments that satisfy this argument
                        var assignments = GenericMemberUtility.GetAssignedTypeArguments(
                            type, knownTypes[openTypeArgument.Position]);

                        foreach (var nc in assignments)
                        {
                            // Only assignments that can contribute unknown types are kept;
                            // the set drops equivalent assignments.
                            var hasUnknownAssignments = nc.Arguments.Any(
                                argument => !argument.IsGenericParameter
                                    || knownTypes[argument.GenericParameterPosition] == null);
                            if (hasUnknownAssignments)
                            {
                                assignedArguments.Add(nc);
                            }
                        }
                    }
                }

                return assignedArguments.ToList();
            }
            
            /// <summary>
            /// A set of tuples that represent the corresponding assigned types for a set of open generic
            /// type arguments.
            /// </summary>
            /// <param name="openTypeArguments">The list of open type arguments.</param>
            /// <param name="knownTypes">The list of known types that may be updated
            /// if unknown and otherwise assignable.</param>
            /// <returns>A value that represents the closed generic arguments.</returns>
            private static IEnumerable<Type[]> CreateClosedArgumentAssignments(
                ReadOnlyCollection<OpenTypeArgument> openTypeArguments, Type[] knownTypes)
            {
                var results = new HashSet<Type[]>(ArrayEqualityComparer<Type>.Instance);
                var satisfied = new HashSet<Type[]>(ArrayEqualityComparer<Type>.Instance) { knownTypes };
                // Worklist loop for inferring type arguments. Each entry in the set is a partly
                // filled argument array, where null marks a generic parameter not yet known. Each
                // pass takes one entry, gathers the constraint assignments that can still fill its
                // gaps, and tries them in every ordering. Arrays that come out complete are
                // yielded. Arrays that are still partial are queued for another pass. Because the
                // set uses an element-wise comparer, two paths that reach the same partial array
                // collapse into one entry, which keeps the work bounded.
                while (satisfied.Count > 0)
                {
                    // Which entry comes out first depends on hash-set enumeration, so the order of
                    // yielded results is not tied to the order in which entries were queued.
                    var current = satisfied.First();
                    satisfied.Remove(current);

                    var assignedArguments = GetAssignedArguments(openTypeArguments, current);
                    // The index array starts sorted as 0..n-1, which is the lowest permutation.
                    // NextPermutation therefore walks through all n! orderings before it returns
                    // false. With three assignments that is six passes, starting [0,1,2] then
                    // [0,2,1] then [1,0,2]. With zero assignments the do body still runs once, so
                    // a fully known input is checked and yielded without any inference.
                    var indexes = Enumerable.Range(0, assignedArguments.Count).ToArray();

                    // we may need to iterate to get alternate argument orderings for assignments that are not given in-order:
                    do
                    {
                        // Every ordering starts from a fresh copy of current. Otherwise an
                        // assignment applied under one ordering would leak into the next, and
                        // current would change while it is still a key in the satisfied set.
                        var permutation = new Type[current.Length];
                        Array.Copy(current, 0, permutation, 0, current.Length);
                        // The walk stops early once nullIndex drops below zero, meaning every slot
                        // is filled, so leftover assignments are never tested against a complete
                        // array.
                        var nullIndex = Array.IndexOf(permutation, null);
                        // Indexes are consumed from the end. Different orderings matter because
                        // TryAssign refuses an assignment that conflicts with a slot an earlier
                        // assignment already filled.
                        for (int i = indexes.Length - 1; nullIndex >= 0 && i >= 0; i--)
                        {
                            var assignIndex = indexes[i];
                            var assignment = assignedArguments[assignIndex];
                            if (GenericMemberUtility.GenericMaker<TDelegate, TMember>.TryAssign(assignment, permutation))
                            {
                                // The search resumes from the previous gap. Slots before it were
                                // already non-null, and TryAssign only fills null slots, so
                                // earlier positions cannot become null again.
                                nullIndex = Array.IndexOf(permutation, null, nullIndex);
                            }
                        }

                        // If all arguments are assigned, then this is a valid set; queue it up as a result:
                        var isNotSatisfied = nullIndex >= 0;
                        // A partial result goes back into the worklist. On the next pass,
                        // GetAssignedArguments may derive a value for a remaining slot from
                        // descriptor types or from newly known constraint types. If nothing new
                        // can be derived, TryAssign adds nothing, the array equals one already
                        // seen, and the set absorbs it.
                        if (isNotSatisfied)
                        {
                            // Not all arguments are assigned yet; queue it for further inference
                            satisfied.Add(permutation);
                        }
                        else
                        {
                            // results.Add runs first, so a duplicate complete array is neither
                            // yielded again nor re-checked against constraints. A complete array
                            // that fails SatisfiesConstraints stays in results, so it is never
                            // yielded later either.
                            if (results.Add(permutation) &&
                            OpenTypeArgument.SatisfiesConstraints(openTypeArguments, permutation))
                            {
                                // This is a lazy iterator. GetClosedMember stops pulling as soon
                                // as one set closes the member, so later orderings are often never
                                // computed.
                                yield return permutation;
                            }
                        }
                    }
                    while (NextPermutation(indexes));

                    satisfied.Remove(current);
                }
            }

            /// <summary>
            /// Determines whether the specified type argument assignments are satisfied
            /// without producing any new or conflicting results.
            /// </summary>
            /// <remarks>
            /// This method attempts to satisfy the specified type argument assignments,
            /// and if it cannot, returns <see langword="false"/> and rolls back its changes.
            /// </remarks>
            /// <param name="typeArgumentAssignments">The type argument assignments to satisfy.</param>
            /// <param name="arguments">The list of argument types to validate assignments against,
            /// modified in-place.</param>
            /// <returns><see langword="true"/> if the specified type argument assignments could
            /// be satisfied to closed values; otherwise, <see langword="false"/>.</returns>
            private static bool TryAssign(TypeArgumentAssignments typeArgumentAssignments,
                // ReSharper disable once SuggestBaseTypeForParameter
                Type[] arguments)
            {
                // Applies one constraint assignment to the argument array in place. It returns
                // true only when at least one null slot was filled and nothing conflicted. An
                // assignment that agrees with the array but adds nothing returns false, so the
                // caller does not treat it as progress.
                var success = true;
                var added = new List<int>();
                // Only generic-parameter positions take part. Closed entries in Arguments were
                // already matched against their assignments when the assignment was built.
                for (int n = typeArgumentAssignments.Arguments.Count, i = 0; success && i < n; i++)
                {
                    var parameter = typeArgumentAssignments.Arguments[i];
                    if (parameter.IsGenericParameter)
                    {
                        var assignment = typeArgumentAssignments.Assignments[i];
                        var index = parameter.GenericParameterPosition;
                        // Arguments is indexed by GenericParameterPosition. This assumes the
                        // parameter belongs to the same generic definition whose argument list the
                        // array mirrors.
                        var current = arguments[index];
                        if (current == null)
                        {
                            added.Add(index);
                            // Assign the current arguments values to this assignment given parameter:
                            arguments[index] = assignment;
                        }
                        else
                        {
                            // Reference equality on Type is how an already assigned slot is
                            // compared with the proposed value. The runtime gives each distinct
                            // type a single Type object, so equal types compare as the same
                            // reference.
                            success = ReferenceEquals(current, assignment);
                        }
                    }
                }

                if (!success)
                {
                    // Rollback clears only the slots this call filled. Slots that were already set
                    // before the call keep their values, so a failed try leaves the array exactly
                    // as it was.
                    foreach (var index in added)
                    {
                        arguments[index] = null;
                    }
                }

                // If success is false, added has been rolled back. If added is empty, nothing
                // changed. Either way false is returned.
                return success && added.Count > 0;
            }

            /// <summary>
            /// Advances the array to the next lexicographic permutation in place. It returns false
            /// after the last, fully descending, permutation and leaves the array descending in
            /// that case. Because the comparisons are strict, values are assumed distinct, which
            /// holds for the index arrays built from Enumerable.Range.
            /// </summary>
            private static bool NextPermutation(int[] array)
            {
                // Find non-increasing suffix
                int i = array.Length - 2;
                // Finds the rightmost i where array[i] < array[i+1]; everything after i is
                // descending.
                while (i >= 0 && array[i] > array[i + 1])
                {
                    i--;
                }

                if (i < 0)
                {
                    return false;
                }

                int j = array.Length - 1;
                // Finds the rightmost element larger than array[i]. Swapping them gives the
                // smallest larger prefix.
                while (array[i] > array[j])
                {
                    j--;
                }

                Swap(ref array[i], ref array[j]);

                // Reverses the suffix after i so it becomes ascending, which is its lowest
                // ordering. For example, [1,2,0] advances to [2,0,1].
                for (int l = array.Length - 1, k = i + 1; l > k; l--, k++)
                {
                    Swap(ref array[l], ref array[k]);
                }

                return true;
            }

            private static void Swap(ref int left, ref int right)
            {
                var temp = left;
                left = right;
                right = temp;
            }
            
            /// <summary>
            /// A comparer implementation which treats two instances as equal if they
            /// both have an equivalent assignment of <see cref="TypeArgumentAssignments.Arguments"/>
            /// and <see cref="TypeArgumentAssignments.Assignments"/>.
            /// </summary>
            private sealed class TypeArgumentAssignmentsEquivalenceComparer :
                    IEqualityComparer<TypeArgumentAssignments>
            {
                public static readonly TypeArgumentAssignmentsEquivalenceComparer Instance =
                    new TypeArgumentAssignmentsEquivalenceComparer();

                private TypeArgumentAssignmentsEquivalenceComparer()
                {
                }

                private static ReadOnlyCollectionEqualityComparer<Type> TypesComparer
                {
                    get { return ReadOnlyCollectionEqualityComparer<Type>.Instance; }
                }
                
                #region IEqualityComparer<TypeArgumentAssignments> Members
                
                public bool Equals(TypeArgumentAssignments x, TypeArgumentAssignments y)
                {
                    if (ReferenceEquals(x, y))
                    {
                        return true;
                    }

                    if (x == null || y == null)
                    {
                        return false;
                    }

                    return TypesComparer.Equals(x.Arguments, y.Arguments)
                        && TypesComparer.Equals(x.Assignments, y.Assignments);
                }

                public int GetHashCode(TypeArgumentAssignments obj)
                {
                    var hash = TypesComparer.GetHashCode(obj.Arguments);
                    var hash2 = TypesComparer.GetHashCode(obj.Assignments);
                    // Hash and equality use the same two lists, so assignments that are equal
                    // under this comparer always get equal hash codes.
                    return ConversionUtility.CombineHashCodes(hash, hash2);
                }

                #endregion
            }

            /// <summary>
            /// Represents an immutable pairing of two types used as a lookup key
            /// for certain operations that accept two types as input.
            /// </summary>
            private struct TypePair : IEquatable<TypePair>
            {
                private readonly Type m_type1, m_type2;

                public TypePair(Type type1, Type type2)
                {
                    m_type1 = type1;
                    m_type2 = type2;
                }

                public override int GetHashCode()
                {
                    return ConversionUtility.CombineItemHashCodes(m_type1, m_type2);
                }

                public override bool Equals(object obj)
                {
                    // The type test keeps a boxed TypePair from matching another key shape, such
                    // as a TypeTriple, stored under the same object-typed equality.
                    return obj is TypePair && Equals((TypePair)obj);
                }

                public bool Equals(TypePair other)
                {
                    return m_type1 == other.m_type1
                        && m_type2 == other.m_type2;
                }
            }

            /// <summary>
            /// Represents an immutable group of types used as a lookup key
            /// for certain operations that accept more than two types as
            /// input.
            /// </summary>
            private struct TypeTriple : IEquatable<TypeTriple>
            {
                private readonly Type m_type1, m_type2, m_type3;

                public TypeTriple(Type type1, Type type2, Type type3)
                {
                    m_type1 = type1;
                    m_type2 = type2;
                    m_type3 = type3;
                }

                public override int GetHashCode()
                {
                    var hash = ConversionUtility.CombineItemHashCodes(m_type1, m_type2);
                    // Two item hashes are combined first and then the third is folded in, so the
                    // order of the three types affects the hash.
                    return ConversionUtility.CombineHashCodes(hash, ConversionUtility.GetHashCode(m_type3));
                }

                public override bool Equals(object obj)
                {
                    return obj is TypeTriple && Equals((TypeTriple)obj);
                }

                public bool Equals(TypeTriple other)
                {
                    return m_type1 == other.m_type1
                        && m_type2 == other.m_type2
                        && m_type3 == other.m_type3;
                }
            }
        }

        /// <summary>
        /// Provides a base implementation to create closed instances of open generic methods.
        /// </summary>
        /// <typeparam name="TDelegate">The delegate type that represents the signature of a
        /// closed generic member or type.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private abstract class GenericMethodMakerBase<TDelegate, TResult> : GenericMaker<TDelegate, MethodInfo>
                where TDelegate : class
        {
            protected GenericMethodMakerBase(Expression<Func<TResult>>[] candidates)
                : this(GetCandidateMembers(candidates)) { }

            protected GenericMethodMakerBase(MethodInfo[] candidates)
                : base(candidates) { }

            protected override ReadOnlyCollection<Candidate> GetCandidates(
                MethodInfo[] candidates)
            {
                return Candidate.GetCandidates(candidates,
                    NationalInstruments.DataInfrastructure.Internal.OpenTypeArgument.GetOpenTypeArguments);
            }
            
            /// <summary>
            /// Determines whether the specified member is an open generic type definition.
            /// </summary>
            /// <param name="member">A member provided as a candidate.</param>
            /// <returns><see langword="true"/> if the specified member itself represents an open generic type definition;
            /// otherwise, <see langword="false"/>.</returns>
            protected override bool IsGenericMemberDefinition(MethodInfo member)
            {
                return member.IsGenericMethodDefinition;
            }

            /// <summary>
            /// Creates a closed generic method from the specified method and type arguments.
            /// </summary>
            /// <param name="member">A member provided as a candidate.</param>
            /// <param name="typeArguments">The list of type arguments to substitute for the member's
            /// generic type parameter arguments, respectively.</param>
            /// <returns>The closed generic member created from the provided arguments.</returns>
            protected override MethodInfo MakeGenericMember(MethodInfo member, Type[] typeArguments)
            {
                return member.MakeGenericMethod(typeArguments);
            }

            /// <summary>
            /// Makes the core closed generic type or member using the specified candidates and known type arguments.
            /// </summary>
            /// <param name="candidates">The list of candidate member infos.</param>
            /// <param name="knownTypeArguments">The list of known types to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified set of types.</param>
            /// <returns>A delegate of the type indicated.</returns>
            protected override TDelegate MakeCore(ReadOnlyCollection<Candidate> candidates,
                KnownTypeArgument[] knownTypeArguments)
            {
                // Candidates are tried in the order given. The first one that both closes and
                // binds to the delegate signature wins. The default result is null when none fits.
                var result = from candidate in candidates
                             let method = GetClosedMember(candidate, knownTypeArguments)
                             where method != null
                             select MakeInvoker(null, method, method.GetParameters())
                                        into invoker
                                        where invoker != null
                                        select invoker;
                return result.FirstOrDefault();
            }

            /// <summary>
            /// Gets the candidate members from the list of expressions.
            /// </summary>
            /// <param name="candidates">The list of candidate expressions.</param>
            /// <returns>The candidate members.</returns>
            private static MethodInfo[] GetCandidateMembers(Expression<Func<TResult>>[] candidates)
            {
                var assert = DalneLix.GuardParam(candidates, nameof(candidates))
                    .NotNull()
                    .NotEmpty()
                    .NoNullElements();

                var length = candidates.Length;
                var simpleCandidates = new MethodInfo[length];
                for (int i = 0; i < length; i++)
                {
                    var candidate = candidates[i];

                    // Candidates body will be:
                    /* ex:
                     CreateValueReferenceDescriptor<X>()
                     GetComplexTypeDescriptorCore<TComplex>()
                     GetFlattenedTypeCachedOrNull<TComplexStorage>()
                     */
                    var methodExpression = candidate.Body
                        as MethodCallExpression
                        ?? (candidate.Body as UnaryExpression)
                            .GetValueOrDefault(e => e.Operand as MethodCallExpression);
                    if (methodExpression == null)
                    {
                        assert.ElementSatisfies(i,
                            "Could not retrieve {0} from expression '{1}'.",
                            typeof(MethodCallExpression), candidate);
                    }

                    // If the earlier assertion does not stop execution, methodExpression is null
                    // here.
                    var method = methodExpression.Method;

                    // Access the open generic method definition first so that we can
                    // resolve valid references between the lambda arguments types and
                    // the subsequent method arguments types.
                    if (!method.IsStatic)
                    {
                        assert.ElementSatisfies(i,
                            "Expression '{0}' does not reference a static method.", candidate);
                    }

                    var length2 = method.GetParameters().Length;
                    // The method must take exactly as many parameters as the delegate. Extra
                    // optional parameters are not filled in.
                    if (length2 != InvokerArgumentCount)
                    {
                        assert.ElementSatisfies(i,
                            "Expression '{0}' does not reference a method that takes {1} arguments.",
                            candidate, InvokerArgumentCount);
                    }

                    // The open definition is stored because the lambda fixes placeholder type
                    // arguments, and these are replaced later with inferred ones.
                    simpleCandidates[i] = method.IsGenericMethod
                        ? method.GetGenericMethodDefinition() : method;
                }

                return simpleCandidates;
            }
        }

        /// <summary>
        /// Creates a maker of closed generic methods from an open generic method definition (the form
        /// <see cref="GenericMaker{TDelegate}"/> is made with).
        /// </summary>
        internal static IGenericMaker<TDelegate> CreateMethodMaker<TDelegate>(MethodInfo method) where TDelegate : class
        {
            return new MethodInfoMaker<TDelegate>(method.IsGenericMethod ? method.GetGenericMethodDefinition() : method);
        }

        private sealed class MethodInfoMaker<TDelegate> : GenericMethodMakerBase<TDelegate, object> where TDelegate : class
        {
            public MethodInfoMaker(MethodInfo method)
                : base(new[] { method }) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic methods
        /// referenced by candidate expressions.
        /// </summary>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericMethodMaker<TResult> : GenericMethodMakerBase<Func<TResult>, TResult>
        {
            public GenericMethodMaker(Expression<Func<TResult>>[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic methods
        /// referenced by candidate expressions.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericMethodMaker<T1, TResult> : GenericMethodMakerBase<Func<T1, TResult>, TResult>
        {
            public GenericMethodMaker(Expression<Func<TResult>>[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic methods
        /// referenced by candidate expressions.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="T2">The type of the second delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericMethodMaker<T1, T2, TResult> : GenericMethodMakerBase<Func<T1, T2, TResult>, TResult>
        {
            public GenericMethodMaker(Expression<Func<TResult>>[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic methods
        /// referenced by candidate expressions.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="T2">The type of the second delegate argument.</typeparam>
        /// <typeparam name="T3">The type of the third delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericMethodMaker<T1, T2, T3, TResult> :
                GenericMethodMakerBase<Func<T1, T2, T3, TResult>, TResult>
        {
            public GenericMethodMaker(Expression<Func<TResult>>[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic methods
        /// referenced by candidate expressions.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="T2">The type of the second delegate argument.</typeparam>
        /// <typeparam name="T3">The type of the third delegate argument.</typeparam>
        /// <typeparam name="T4">The type of the fourth delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericMethodMaker<T1, T2, T3, T4, TResult> :
                GenericMethodMakerBase<Func<T1, T2, T3, T4, TResult>, TResult>
        {
            public GenericMethodMaker(Expression<Func<TResult>>[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic methods
        /// referenced by candidate expressions.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="T2">The type of the second delegate argument.</typeparam>
        /// <typeparam name="T3">The type of the third delegate argument.</typeparam>
        /// <typeparam name="T4">The type of the fourth delegate argument.</typeparam>
        /// <typeparam name="T5">The type of the fifth delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericMethodMaker<T1, T2, T3, T4, T5, TResult> :
                GenericMethodMakerBase<Func<T1, T2, T3, T4, T5, TResult>, TResult>
        {
            public GenericMethodMaker(Expression<Func<TResult>>[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic types
        /// that accept <see cref="Type"/> objects as arguments.
        /// </summary>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericTypeMaker<TResult> : GenericTypeMakerBase<Func<TResult>>
        {
            public GenericTypeMaker(Type[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic types
        /// that accept <see cref="Type"/> objects as arguments.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericTypeMaker<T1, TResult> : GenericTypeMakerBase<Func<T1, TResult>>
        {
            public GenericTypeMaker(Type[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic types
        /// that accept <see cref="Type"/> objects as arguments.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="T2">The type of the second delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericTypeMaker<T1, T2, TResult> : GenericTypeMakerBase<Func<T1, T2, TResult>>
        {
            public GenericTypeMaker(Type[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic types
        /// that accept <see cref="Type"/> objects as arguments.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="T2">The type of the second delegate argument.</typeparam>
        /// <typeparam name="T3">The type of the third delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericTypeMaker<T1, T2, T3, TResult> : GenericTypeMakerBase<Func<T1, T2, T3, TResult>>
        {
            public GenericTypeMaker(Type[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic types
        /// that accept <see cref="Type"/> objects as arguments.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="T2">The type of the second delegate argument.</typeparam>
        /// <typeparam name="T3">The type of the third delegate argument.</typeparam>
        /// <typeparam name="T4">The type of the fourth delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericTypeMaker<T1, T2, T3, T4, TResult> :
                GenericTypeMakerBase<Func<T1, T2, T3, T4, TResult>>
        {
            public GenericTypeMaker(Type[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic types
        /// that accept <see cref="Type"/> objects as arguments.
        /// </summary>
        /// <typeparam name="T1">The type of the first delegate argument.</typeparam>
        /// <typeparam name="T2">The type of the second delegate argument.</typeparam>
        /// <typeparam name="T3">The type of the third delegate argument.</typeparam>
        /// <typeparam name="T4">The type of the fourth delegate argument.</typeparam>
        /// <typeparam name="T5">The type of the fifth delegate argument.</typeparam>
        /// <typeparam name="TResult">The delegate's return type.</typeparam>
        private sealed class GenericTypeMaker<T1, T2, T3, T4, T5, TResult> :
                GenericTypeMakerBase<Func<T1, T2, T3, T4, T5, TResult>>
        {
            public GenericTypeMaker(Type[] candidates)
                : base(candidates) { }
        }

        /// <summary>
        /// Provides an implementation for generating closed instances of open generic types
        /// that accept <see cref="Type"/> objects as arguments.
        /// </summary>
        /// <typeparam name="TDelegate">The type of the delegate that represents the member.</typeparam>
        private abstract class GenericTypeMakerBase<TDelegate> :
                GenericMaker<TDelegate, Type>
                where TDelegate : class
        {

            protected GenericTypeMakerBase(Type[] candidates)
                : base(ValidateCandidates(candidates))
            {
                // Only the definition of a generic result type is used here, for example IList<>
                // for IList<int>. Candidates are then checked for any closing of it, not the exact
                // one.
                var resultType = InvokerArgumentTypes.Last();
                if (resultType.GetTypeInfo().IsGenericType)
                {
                    resultType = resultType.GetGenericTypeDefinition();
                }

                // This runs after the base constructor, so the open-argument check on the first
                // candidate has already happened. A candidate that cannot reach the result type,
                // or that has no public constructor of the right arity, is refused here at
                // construction rather than at Make time.
                DalneLix.GuardParam(candidates, nameof(candidates))
                    .ElementSatisfies(candidates.IndexOf(c => !GetAssignedTypeArguments(resultType, c).Any()),
                        "All candidate types must be assignable to {0}.", resultType)
                    .ElementSatisfies(candidates.IndexOf(c => GetConstructorInvocations(c.GetTypeInfo()).IsEmpty()),
                        "All candidate types must have a constructor taking {0} arguments.",
                        InvokerArgumentCount);
            }

            /// <summary>
            /// Gets the candidates and attributes different information about them to store with them.
            /// </summary>
            /// <param name="candidates">The candidates.</param>
            protected override ReadOnlyCollection<Candidate> GetCandidates(Type[] candidates)
            {
                return Candidate.GetCandidates(candidates, OpenTypeArgument.GetOpenTypeArguments);
            }

            /// <summary>
            /// Determines whether the specified member is an open generic type definition.
            /// </summary>
            /// <param name="member">A member provided as a candidate.</param>
            /// <returns><see langword="true"/> if the specified member itself represents an open generic type definition;
            /// otherwise, <see langword="false"/>.</returns>
            protected override bool IsGenericMemberDefinition(Type member)
            {
                return member.IsGenericTypeDefinition;
            }

            /// <summary>
            /// Creates a closed generic type from the specified type and type arguments.
            /// </summary>
            /// <param name="member">A member provided as a candidate.</param>
            /// <param name="typeArguments">The list of type arguments to substitute for the member's
            /// generic type parameter arguments, respectively.</param>
            /// <returns>The closed generic member created from the provided arguments.</returns>
            protected override Type MakeGenericMember(Type member, Type[] typeArguments)
            {
                // GetTypeInfo keeps the member in its TypeInfo form, so that IsValueType, AsType
                // and the constructor lookups behave the same for candidates and closed types.
                return member.MakeGenericType(typeArguments).GetTypeInfo();
            }

            /// <summary>
            /// Makes the core closed generic type or member using the specified candidates and known type arguments.
            /// </summary>
            /// <param name="candidates">The list of candidate member infos.</param>
            /// <param name="knownTypeArguments">The list of known types to use to resolve the
            /// delegate's specialization by generating a closed generic member or type
            /// for the specified set of types.</param>
            /// <returns>A delegate of the type indicated.</returns>
            protected override TDelegate MakeCore(ReadOnlyCollection<Candidate> candidates,
                KnownTypeArgument[] knownTypeArguments)
            {
                var results = from candidate in candidates
                              let closed = GetClosedMember(candidate, knownTypeArguments)
                              where closed != null
                              from invocation in GetInvocations(closed)
                              select invocation;

                // Constructors are tried in reflection order, and the first one whose parameters
                // bind to the delegate becomes the factory.
                return results.FirstOrDefault();
            }

            /// <summary>
            /// Gets the invocations determined from the specified, closed type.
            /// </summary>
            /// <param name="closedType">Type of the closed.</param>
            private IEnumerable<TDelegate> GetInvocations(Type closedType)
            {
                var results = from item in GetConstructorInvocations(closedType)
                              select MakeInvoker(closedType.AsType(), item.Key, item.Value)
                              into invoker
                              where invoker != null
                              select invoker;
                return results;
            }

            /// <summary>
            /// Gets the constructor invocations from the specified type that fit the delegate
            /// signature regardless.
            /// </summary>
            /// <param name="candidate">The candidate.</param>
            private static IEnumerable<KeyValuePair<ConstructorInfo, ParameterInfo[]>> GetConstructorInvocations(
                Type candidate)
            {
                int invokerCount = 0;
                foreach (var constructor in candidate.AsType().GetConstructors(Accessibility.Public))
                {
                    var pair = new KeyValuePair<ConstructorInfo, ParameterInfo[]>(
                        constructor, constructor.GetParameters());
                    // Only constructors with exactly the delegate's argument count qualify. With
                    // Func<TResult> that means only parameterless public constructors.
                    if (pair.Value.Length != InvokerArgumentCount)
                    {
                        continue;
                    }

                    ++invokerCount;
                    yield return pair;
                }

                // Structs implicitly have a default public constructor, but this constructor
                // doesn't exist until explicitly invoked; so we check for public constructors
                // before deciding whether to use a default constructor, and if so, if the
                // default value is assignable to the invoker result type.
                // Additionally, structs don't provide a default constructor that takes arguments.
                if (invokerCount == 0 && InvokerArgumentCount == 0 && candidate.IsValueType)
                {
                    yield return GenericMemberUtility.StructParameterlessConstructorProxy.Value;
                }
            }
            
            /// <summary>
            /// Validates the candidate types to ensure each is not null and that the array
            /// contains at least one entity.
            /// </summary>
            /// <param name="candidates">The array of <see cref="Type"/> objects to analyze.</param>
            /// <returns>An array of <see cref="TypeInfo"/> objects for each corresponding index
            /// of <paramref name="candidates"/>.</returns>
            private static Type[] ValidateCandidates(Type[] candidates)
            {
                DalneLix.GuardParam(candidates, nameof(candidates))
                    .NotNull()
                    .NotEmpty()
                    .NoNullElements();

                // The array is copied so that what the base class stores does not alias the
                // caller's array.
                var results = new Type[candidates.Length];
                for (int i = 0; i < candidates.Length; i++)
                {
                    results[i] = candidates[i].GetTypeInfo();
                }

                return results;
            }
        }

        /// <summary>
        /// Proxies a reference to a parameterless constructor available only to structures and their
        /// enclosing delegates.
        /// </summary>
        /// <remarks>
        /// Structures can only call parameterless constructors directly, hence the need for this "proxy."
        /// </remarks>
        private sealed class StructParameterlessConstructorProxy
        {
            private StructParameterlessConstructorProxy() {}
            /// <summary>
            /// A private constructor on this class serves as a marker. MakeInvoker compares by
            /// reference against Value.Key and never invokes it. The empty parameter array matches
            /// the zero arguments of the default path.
            /// </summary>
            public static readonly KeyValuePair<ConstructorInfo, ParameterInfo[]> Value =
                new KeyValuePair<ConstructorInfo, ParameterInfo[]>(ReflectionCompatibility.GetConstructor(
                    typeof(StructParameterlessConstructorProxy), null, Accessibility.NonPublic), new ParameterInfo[0]);
        }
    }
}
