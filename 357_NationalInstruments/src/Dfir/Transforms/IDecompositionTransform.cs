/*
 * A DFIR transform that also reports whether it decomposed at least one node.
 */
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    public interface IDecompositionTransform : IDfirTransformBase
    {
        bool HasDecomposedAtLeastOneNode { get; }
    }
}
