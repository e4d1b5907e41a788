using NationalInstruments.Dfir;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// Runtime types associated with the <see cref="SharedResourceCollection"/>.
    /// </summary>
    public static class SharedResourceCollectionRuntimeTypes
    {
        /// <summary>
        /// The <see cref="DfirRootRuntimeType"/> for shared resource collections.
        /// </summary>
        public static readonly DfirRootRuntimeType CollectionRuntimeType = new DfirRootRuntimeType("NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler.SharedResourceCollection");
    }
}
