using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// An abstract class that supports decomposing fixed point primitives using
    /// VI generation.
    /// </summary>
    public abstract class FixedPointPrimitiveDecomposition<T> : PrimitiveDecomposition<T> where T : Primitive
    {
        /// <summary>
        /// Determines whether the node is valid type during decomposition.
        /// </summary>
        /// <param name="prim">The primitive to check.</param>
        protected abstract bool IsValidType(T prim);

        /// <summary>
        /// Determines whether the node is valid configuration during decomposition.
        /// </summary>
        /// <param name="prim">The primitive to check.</param>
        protected abstract bool IsValidConfiguration(T prim);

        /// <inheritdoc/>
        protected override bool IsDecomposable(T prim)
        {
            // If primitive is not fixed point or integer we don't want to deal with it
            var allTerminals = prim.Terminals;
            // Mixed fixed-point and integer terminals are accepted; any other type, such as a
            // float, excludes the primitive.
            return allTerminals.All(term => term.DataType.IsAnyFixedPoint() || term.DataType.IsInteger());
        }

        /// <inheritdoc/>
        protected override bool IsValidSignature(T prim, ICompilerSupportForVITemplate compilerSupport)
        {
            // Some primitive spin offs are specific datatype/mode oriented (like fixed point). There's no
            // point in decomposing those primitives unless the datatype/mode is valid.
            return FixedPointPrimitiveDecompositionHelper.IsConnected(prim) && IsValidType(prim) && IsValidConfiguration(prim);
        }
    }

    /// <summary>
    /// Helper class for <see cref="FixedPointPrimitiveDecomposition{T}"/>.
    /// </summary>
    public static class FixedPointPrimitiveDecompositionHelper
    {
        /// <summary>
        /// Checks if the node is connected.
        /// </summary>
        /// <param name="node">Node to check if connected.</param>
        /// <returns>True if every input terminal attached to wire, false otherwise.</returns>
        public static bool IsConnected(Node node) => node.InputTerminals.All(Terminal.IsConnectedPredicate);

        /// <summary>
        /// Calculates configuration in SinCos primitive from outType data type.
        /// </summary>
        /// <param name="outType">outType of the SinCos primitive node.</param>
        /// <returns>True if the type is signed with at least two integer bits.</returns>
        public static bool IsValidConfigurationSinCos(ValriTor outType)
        {
            // Fewer than two integer bits, or an unsigned type, makes the SinCos configuration
            // invalid.
            return outType.IsSigned() && !(outType.GetLeft() < 2);
        }
    }
}
