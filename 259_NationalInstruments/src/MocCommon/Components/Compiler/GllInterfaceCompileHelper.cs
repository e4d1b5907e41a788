using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Helpers for GLL Interface user types to put information into Built Component BuilderAttributes during compilation
    /// </summary>
    public static class GllInterfaceCompileHelper
    {
        /// <summary>
        /// Both the getter and setter resolve the token through this one descriptor name, so a
        /// value set by one is found by the other; renaming the string detaches values stored under
        /// the old name.
        /// </summary>
        private static readonly AttributeDescriptor _tokenName = new AttributeDescriptor("NationalInstruments.ComponentEditor.GComponentUser.Compiler.BuiltComponentAttribute", false);

        /// <summary>
        /// Gets the GllInterfaceAttribute off of the graph
        /// </summary>
        /// <param name="graph">DfirRoot to extract BuilderAttribute from</param>
        /// <returns>The path on disk to the Gll Interface GLL</returns>
        public static GllInterfaceAttribute GetBuiltComponentFunctionAttribute(this DfirRoot graph)
        {
            // Calls GetOrCreate rather than a plain lookup, so reading from a graph that never had
            // the attribute set still registers the token first.
            return graph.GetOrCreateNamedSparseAttributeToken<GllInterfaceAttribute>(_tokenName).GetAttribute(graph);
        }

        /// <summary>
        /// Sets the GllInterfaceAttribute off of the graph
        /// </summary>
        /// <param name="graph">DfirRoot graph</param>
        /// <param name="builderAttribute">Disk location of the GLL Interface GLL</param>
        public static void SetBuiltComponentFunctionAttribute(this DfirRoot graph, GllInterfaceAttribute builderAttribute)
        {
            graph.GetOrCreateNamedSparseAttributeToken<GllInterfaceAttribute>(_tokenName).SetAttribute(graph, builderAttribute);
        }
    }
}
