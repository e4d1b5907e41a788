using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.Compiler;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Turns a diagram into a DfirRoot for another diagram/VI for the target specified.
    /// </summary>
    public interface INodeDecompositionUsingVITemplate : IAsyncDfirTransform
    {
        /// <summary>
        /// Gets the name of this decomposition.
        /// </summary>
        string DecompositionName { get; }
    }
}
