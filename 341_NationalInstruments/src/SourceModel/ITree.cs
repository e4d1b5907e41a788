using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Interface to a tree.
    /// </summary>
    [StableApi]
    public interface ITree : ISystemModelContent
    {
        /// <summary>
        /// Gets the root contents of the tree.
        /// </summary>
        IEnumerable<ISystemModelContent> Roots { get; }

        /// <summary>
        /// Gets digram content by using the downwards walker.
        /// </summary>
        IEnumerable<IProcess> DescendantProcesses { get; }
    }
}
