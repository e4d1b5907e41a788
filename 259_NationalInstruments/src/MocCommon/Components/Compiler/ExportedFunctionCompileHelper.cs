/*
 * Stores and reads an ExportedFunctionIntermediateRepresentation on a DfirRoot as a named sparse
 * attribute. Both extension methods get or create the token from the same descriptor, so a value
 * set by one is what the other returns.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// This attribute is used to store the information for the built exportedfunction compiler service.
    /// </summary>
    public static class ExportedFunctionCompileHelper
    {
        /// <summary>
        /// The descriptor's string is the key that identifies the token on every graph, so both
        /// accessors must share this one instance.
        /// </summary>
        private static readonly AttributeDescriptor _tokenName = new AttributeDescriptor(
            "NationalInstruments.BuiltComponent.Compiler.BuiltComponentEntrypointCompileHelper", false);

        /// <summary>
        /// The token is created on demand, so reading first needs no earlier set call.
        /// </summary>
        public static ExportedFunctionIntermediateRepresentation GetBuiltComponentEntryPointFunctionAttribute(this DfirRoot graph)
        {
            return graph.GetOrCreateNamedSparseAttributeToken<ExportedFunctionIntermediateRepresentation>(_tokenName).GetAttribute(graph);
        }
        
        public static void SetBuiltComponentEntryPointFunctionAttribute(this DfirRoot graph, ExportedFunctionIntermediateRepresentation builderAttribute)
        {
            graph.GetOrCreateNamedSparseAttributeToken<ExportedFunctionIntermediateRepresentation>(_tokenName).SetAttribute(graph, builderAttribute);
        }
    }
}
