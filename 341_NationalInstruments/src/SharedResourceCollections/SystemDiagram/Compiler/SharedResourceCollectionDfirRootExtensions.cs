using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// Extensions for setting and inspecting <see cref="DfirRoot"/> objects being used to build <see cref="SharedResourceCollection"/>
    /// items.
    /// </summary>
    internal static class SharedResourceCollectionDfirRootExtensions
    {
        /// <summary>
        /// Descriptor of the sparse attribute that carries the resource list; SetResources and
        /// GetResources must share it.
        /// </summary>
        private static readonly AttributeDescriptor _resourcesToken =
            new AttributeDescriptor("NatationalInstruments.SharedResourceCollections.SystemDiagram.Compiler.Resources", false);
        
        /// <summary>
        /// sets the list of the <see cref="SharedResourceCollection"/>'s members on the <see cref="DfirRoot"/>.
        /// </summary>
        /// <param name="graph">The <see cref="DfirRoot"/> to set the member list on. This should be the Dfir for the <see cref="SharedResourceCollection"/>.</param>
        /// <param name="resources">The resources in the <see cref="SharedResourceCollection"/>.</param>
        public static void SetResources(this DfirRoot graph, IEnumerable<CompileSpecification> resources)
        {
            // A copy of the sequence is stored so later changes to the caller's collection do not
            // reach the graph.
            graph.GetOrCreateNamedSparseAttributeToken<List<CompileSpecification>>(_resourcesToken).SetAttribute(graph, new List<CompileSpecification>(resources));
        }

        /// <summary>
        /// Gets the resources in the <see cref="SharedResourceCollection"/>.
        /// </summary>
        /// <param name="graph">The <see cref="DfirRoot"/> to get the value from. This should be the Dfir for the <see cref="SharedResourceCollection"/>.</param>
        /// <returns>The <see cref="SharedResourceCollection"/> resources.</returns>
        public static IEnumerable<CompileSpecification> GetResources(this DfirRoot graph)
        {
            // This returns the stored list itself and not a copy, so callers should not modify it.
            return graph.GetOrCreateNamedSparseAttributeToken<List<CompileSpecification>>(_resourcesToken).GetAttribute(graph);
        }
    }
}
