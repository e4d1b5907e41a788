using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SourceModel
{
#pragma warning disable NIRSE0086 // Class does not implement an interface in Portable95.
    // Extension methods for WPF objects cannot be on Instances as they will return ambiguity with the objectmodel
    /// <summary>
    /// Extensions for Tree
    /// </summary>
    public static class TreeExtensions
    {
        /// <summary>
        /// Get the root IProcess in a Tree
        /// </summary>
        /// <param name="tree">the tree to get roots of</param>
        /// <returns>the roots of the tree</returns>
        public static IEnumerable<IProcess> RootProcesses(this ITree tree)
        {
            // Roots that are not IProcess are skipped, so the result can be empty.
            return tree.Roots.OfType<IProcess>();
        }
    }
}
