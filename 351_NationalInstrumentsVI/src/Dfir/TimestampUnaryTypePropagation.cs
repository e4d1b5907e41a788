using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Container class for the TypePropagation logic of unary timestamp primitives.
    /// </summary>
    public static class TimestampUnaryTypePropagation
    {
        // The type verifier, which confirms that the type is a timestamp
        public static readonly UnaryTypeVerifier UnaryTimestampScalarTypeVerifier = delegate(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            // The result starts as valid, and flags are only ever added to it, never removed.
            UnaryTypeValidityResult validityResult = new UnaryTypeValidityResult(UnaryTypeValidityFlags.ValidType);

            // This is only ever given scalar types, because the acceptor used by the strategy
            // below strips array and cluster wrappers first.
            if (!type.IsTimestamp())
            {
                //Mark invalid
                validityResult.ValidityFlags |= UnaryTypeValidityFlags.InvalidNonI;
            }
            // The type passed by ref is never changed here; only the validity result says whether
            // it is accepted.
            return validityResult;
        };

        /// <summary>
        /// Strategy for a timestamp returning a timestamp, where timestamps inside arrays or clusters are allowed.
        /// </summary>
        /// <remarks>
        /// This will trim the input passed to UnaryTimestampScalarTypeVerifier if the type is
        /// array or cluster.
        /// </remarks>
        public static readonly UnaryTypesStrategy TimestampScalarMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTimestampScalarTypeVerifier));
    }
}
