/*
 * Pairs a NeedsCompileResult with the set of dependencies that used a predicted signature, as an
 * immutable value type with value equality. The constructor copies the given dependencies into a
 * private HashSet, so duplicates collapse and later changes to the caller's sequence are not seen;
 * a null sequence stays null and reads back as empty. Equality compares the result and the two
 * sets through AreHashSetsEqual, and the hash combines entries order-invariantly so equal sets
 * hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;


namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This structure is used to store the result of a call to <see cref="NeedsCompile"/> with a corresponding list of
    /// dependencies that used a predicted signature.
    /// </summary>
    internal struct NeedsCompileResultAndDependenciesWithPredictedSignatures : IEquatable<NeedsCompileResultAndDependenciesWithPredictedSignatures>
    {
        public NeedsCompileResult NeedsCompileResult => _needsCompileResult;
        private readonly NeedsCompileResult _needsCompileResult;

        /// <summary>
        /// A default instance, or one built with null, reports no dependencies here, so callers
        /// never receive null.
        /// </summary>
        public IEnumerable<SpecAndQName> DependenciesUsingPredictedSignature => _dependenciesWithPredictedSignatures ?? Enumerable.Empty<SpecAndQName>();
        private readonly HashSet<SpecAndQName> _dependenciesWithPredictedSignatures;

        public NeedsCompileResultAndDependenciesWithPredictedSignatures(NeedsCompileResult result,
            IEnumerable<SpecAndQName> dependenciesUsingPredictedSignature)
        {
            // Assigning the default value first gives every field a definite value before the
            // constructor's own assignments.
            this = new NeedsCompileResultAndDependenciesWithPredictedSignatures();
            _needsCompileResult = result;
            _dependenciesWithPredictedSignatures = dependenciesUsingPredictedSignature == null ?
                null : new HashSet<SpecAndQName>(dependenciesUsingPredictedSignature);
        }
        
        public bool Equals(NeedsCompileResultAndDependenciesWithPredictedSignatures other)
        {
            return NeedsCompileResult == other.NeedsCompileResult &&
                ShouldRetryCompileAndDependenciesUsingPredictedSignatures.AreHashSetsEqual(_dependenciesWithPredictedSignatures, other._dependenciesWithPredictedSignatures);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Null and boxed values of any other type compare unequal; a matching boxed value is
            // unboxed and compared by the typed Equals.
            return obj is NeedsCompileResultAndDependenciesWithPredictedSignatures && 
                Equals((NeedsCompileResultAndDependenciesWithPredictedSignatures)obj);
        }

        public override int GetHashCode()
        {
            int hashCode = NeedsCompileResult.GetHashCode();
            // A null set contributes nothing, so the hash is then the result's hash alone.
            if (_dependenciesWithPredictedSignatures != null)
            {
                foreach (var dependency in _dependenciesWithPredictedSignatures)
                {
                    // Order-invariant combining matters because HashSet enumeration order is not
                    // fixed; equal sets must hash the same for Equals and GetHashCode to agree.
                    hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, dependency.GetHashCode());
                }
            }

            return hashCode;
        }

        public static bool operator ==(NeedsCompileResultAndDependenciesWithPredictedSignatures left,
            NeedsCompileResultAndDependenciesWithPredictedSignatures right)
        {
            // Both operators defer to the typed Equals, so they compare contents.
            return left.Equals(right);
        }

        public static bool operator !=(NeedsCompileResultAndDependenciesWithPredictedSignatures left,
            NeedsCompileResultAndDependenciesWithPredictedSignatures right)
        {
            return !left.Equals(right);
        }
    }
}
