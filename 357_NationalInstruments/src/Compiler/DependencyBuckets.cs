using System;
using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Class containing dependencies of any type for each dependency type.
    /// </summary>
    /// <typeparam name="T">The type of each dependency collection</typeparam>
    public class DependencyBuckets<T>
    {
        /// <summary>
        /// Default constructor. Sets all of the dependency types to their default value, typically null.
        /// </summary>
        public DependencyBuckets()
            : this(default(T), default(T), default(T), default(T))
        {
        }

        /// <summary>
        /// Constructor which takes the default value for each dependency type.
        /// </summary>
        /// <param name="codeDependencyBucket">Dependency bucket of the code dependency type</param>
        /// <param name="signatureDependencyBucket">Dependency bucket of the signature dependency type</param>
        /// <param name="runnableExistenceDependencyBucket">Dependency bucket of the runnable existence dependency type</param>
        /// <param name="existenceDependencyBucket">Dependency bucket of the existence dependency type</param>
        public DependencyBuckets(T codeDependencyBucket, T signatureDependencyBucket, T runnableExistenceDependencyBucket, T existenceDependencyBucket)
        {
            // Buckets are stored as given, without copies, and null is allowed for each one.
            CodeDependencyBucket = codeDependencyBucket;
            SignatureDependencyBucket = signatureDependencyBucket;
            RunnableExistenceDependencyBucket = runnableExistenceDependencyBucket;
            ExistenceDependencyBucket = existenceDependencyBucket;
        }

        /// <summary>
        /// Gets/sets code dependencies.
        /// </summary>
        public T CodeDependencyBucket
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets Signature dependencies.
        /// </summary>
        public T SignatureDependencyBucket
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets RunnableExistence dependencies.
        /// </summary>
        public T RunnableExistenceDependencyBucket
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets Existence dependencies.
        /// </summary>
        public T ExistenceDependencyBucket
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets dependencies based on the dependency type.
        /// </summary>
        public T this[DependencyType dependencyType]
        {
            get
            {
                // Each DependencyType needs a case here, in the setter, in AnyBucket and in
                // AllDependenciesAsEnumerable; a missing case falls to default.
                switch (dependencyType)
                {
                    case DependencyType.Code:
                        return CodeDependencyBucket;
                    case DependencyType.Signature:
                        return SignatureDependencyBucket;
                    case DependencyType.RunnableExistence:
                        return RunnableExistenceDependencyBucket;
                    case DependencyType.Existence:
                        return ExistenceDependencyBucket;
                    default:
                        // If this call returns, the getter yields default(T).
                        ExceptionGenerator.InvalidOperation("Unexpected dependency type: " + dependencyType);
                        return default(T);
                }
            }

            set
            {
                switch (dependencyType)
                {
                    case DependencyType.Code:
                        CodeDependencyBucket = value;
                        break;
                    case DependencyType.Signature:
                        SignatureDependencyBucket = value;
                        break;
                    case DependencyType.RunnableExistence:
                        RunnableExistenceDependencyBucket = value;
                        break;
                    case DependencyType.Existence:
                        ExistenceDependencyBucket = value;
                        break;
                    default:
                        // If this call returns, no bucket is changed.
                        ExceptionGenerator.InvalidOperation("Unexpected dependency type: " + dependencyType);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating if any bucket matches the Predicate defined by the parameter.
        /// </summary>
        /// <param name="predicate">The Predicate that must be matched by any bucket.</param>
        /// <returns>True if any bucket matches the Predicate defined by the parameter</returns>
        public bool AnyBucket(Predicate<T> predicate)
        {
            // Buckets are tested in the order Code, Signature, RunnableExistence, Existence, and
            // testing stops at the first true. The predicate may receive null buckets.
            return predicate(CodeDependencyBucket) ||
                   predicate(SignatureDependencyBucket) ||
                   predicate(RunnableExistenceDependencyBucket) ||
                   predicate(ExistenceDependencyBucket);
        }

        /// <summary>
        /// Gets all dependencies of all dependency types as an IEnumerable
        /// </summary>
        public IEnumerable<T> AllDependenciesAsEnumerable
        {
            get
            {
                // Runs lazily: properties are read during enumeration, so each pass sees current
                // bucket values, nulls included. Always four items, in the same order as
                // AnyBucket.
                yield return CodeDependencyBucket;
                yield return SignatureDependencyBucket;
                yield return RunnableExistenceDependencyBucket;
                yield return ExistenceDependencyBucket;
            }
        }
    }
}
