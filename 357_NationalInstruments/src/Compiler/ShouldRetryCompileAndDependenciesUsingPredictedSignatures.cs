using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Struct to describe whether we should retry the Semantic analysis and what dependencies should use predicted signature types.
    /// <see cref="ShouldRetryCompile"/> is used to do or not do a retry of the compilation.
    /// <see cref="DependenciesUsingPredictedSignatures"/> is used to re-do semantic analysis with these signatures.
    /// Immutable.
    /// </summary>
    internal struct ShouldRetryCompileAndDependenciesUsingPredictedSignatures : IEquatable<ShouldRetryCompileAndDependenciesUsingPredictedSignatures>
    {
        private readonly HashSet<CompileSpecification> _dependenciesUsingPredictedSignatures;

        /// <summary>
        /// Tells us whether we should retry compile.
        /// </summary>
        public bool ShouldRetryCompile { get; }

        /// <summary>
        /// Tells us which CompileSpecifications should use the predicted signature in semantic analysis.
        /// </summary>
        public IEnumerable<CompileSpecification> DependenciesUsingPredictedSignatures => _dependenciesUsingPredictedSignatures ?? Enumerable.Empty<CompileSpecification>();

        public ShouldRetryCompileAndDependenciesUsingPredictedSignatures(bool shouldRetryCompile, IEnumerable<CompileSpecification> predictedDependencies)
        {
            this = default(ShouldRetryCompileAndDependenciesUsingPredictedSignatures);
            ShouldRetryCompile = shouldRetryCompile;
            // A null input stays null, apart from an empty set, so Equals can tell "no list" from
            // "empty list"; DependenciesUsingPredictedSignatures still returns empty for null.
            _dependenciesUsingPredictedSignatures = predictedDependencies == null ? null : new HashSet<CompileSpecification>(predictedDependencies);
        }

        #region Override Equals and GetHashCode
        public bool Equals(ShouldRetryCompileAndDependenciesUsingPredictedSignatures other)
        {
            // Set equality ignores order and duplicates, so {A,B} matches {B,A,A}.
            return ShouldRetryCompile.Equals(other.ShouldRetryCompile) &&
                AreHashSetsEqual(_dependenciesUsingPredictedSignatures, other._dependenciesUsingPredictedSignatures);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is ShouldRetryCompileAndDependenciesUsingPredictedSignatures && Equals((ShouldRetryCompileAndDependenciesUsingPredictedSignatures)obj);
        }

        public override int GetHashCode()
        {
            int hashCode = ShouldRetryCompile.GetHashCode();

            // A null set adds nothing to the hash, and neither does an empty set, so both hash the
            // same even though Equals treats them as different.
            if (_dependenciesUsingPredictedSignatures != null)
            {
                foreach (var item in _dependenciesUsingPredictedSignatures)
                {
                    // Order-invariant combining keeps the hash consistent with SetEquals whatever
                    // order the set enumerates in.
                    hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, item.GetHashCode());
                }
            }

            return hashCode;
        }

        public static bool operator ==(ShouldRetryCompileAndDependenciesUsingPredictedSignatures left, ShouldRetryCompileAndDependenciesUsingPredictedSignatures right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ShouldRetryCompileAndDependenciesUsingPredictedSignatures left, ShouldRetryCompileAndDependenciesUsingPredictedSignatures right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// This method is used to check if hash1 and hash2 are equal.
        /// </summary>
        /// <param name="hash1">it could be null</param>
        /// <param name="hash2">it could be null</param>
        /// <returns>true if both are null or the set of both hashes are same. The order of elements are not important.</returns>
        internal static bool AreHashSetsEqual(HashSet<CompileSpecification> hash1, HashSet<CompileSpecification> hash2)
        {
            bool isHash1Null = hash1 == null;
            bool isHash2Null = hash2 == null;
            // Null and non-null are never equal, even when the non-null set is empty.
            if (isHash1Null != isHash2Null)
            {
                //If one is null but the other one is not.
                return false;
            }
            else if (isHash1Null)
            {
                // If both are null
                return true;
            }

            //If both are not null, check if the sets are same.
            return hash1.SetEquals(hash2);
        }
        #endregion
    }
}
