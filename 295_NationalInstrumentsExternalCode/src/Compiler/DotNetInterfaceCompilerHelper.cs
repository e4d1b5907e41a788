using NationalInstruments.Dfir;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// A Dfir attribute that saves compiler information pertaining to the External Code DotNet library
    /// </summary>
    internal sealed class DotNetInterfaceInformation
    {
        /// <summary>
        /// Creates a DotNetInterfaceInformation with default values.
        /// </summary>
        public DotNetInterfaceInformation()
        {

        }

        /// <summary>
        /// Create a DotNetInterfaceInformation with the specified parameters.
        /// </summary>
        /// <param name="assemblyFullyQualifiedName"></param>
        /// <param name="isGacAssembly"></param>
        public DotNetInterfaceInformation(string assemblyFullyQualifiedName, bool isGacAssembly)
        {
            // A null or empty name makes the GAC validation skip loading entirely, so no error is
            // raised for it.
            AssemblyFullyQualifiedName = assemblyFullyQualifiedName;
            // Only when this is true does DotNetInterfaceSemanticAnalysisTransform try to load the
            // assembly and the assemblies it references.
            IsGacAssembly = isGacAssembly;
        }

        /// <summary>
        /// The fully qualified name of the assembly referred in the library.
        /// </summary>
        public string AssemblyFullyQualifiedName { get; }

        /// <summary>
        /// Whether the library refers to a GAC assembly
        /// </summary>
        public bool IsGacAssembly { get; }
    }

    internal static class DotNetInterfaceCompilerHelper
    {
        #region Node Information

        /// <summary>
        /// This is the key of the sparse attribute. It is shared by the get and set extension
        /// methods below and must stay the same in both.
        /// </summary>
        private static readonly AttributeDescriptor _tokenName =
            new AttributeDescriptor(
                "NationalInstruments.ExternalCode.DotNetInterface.Compiler.DotNetInterfaceInformation", false);

        /// <summary>
        /// Gets the attribute.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <returns></returns>
        public static DotNetInterfaceInformation GetDotNetInterfaceInformation(this DfirRoot graph)
        {
            // Reading creates the token if needed. The transform uses the result without a null
            // check, so the attribute must be set on the graph before the transform runs.
            var attributeToken = graph.GetOrCreateNamedSparseAttributeToken<DotNetInterfaceInformation>(_tokenName);
            return attributeToken.GetAttribute(graph);
        }

        /// <summary>
        /// Sets the attribute.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="attribute">The attribute.</param>
        public static void SetDotNetInterfaceInformation(this DfirRoot graph,
            DotNetInterfaceInformation attribute)
        {
            var attributeToken = graph.GetOrCreateNamedSparseAttributeToken<DotNetInterfaceInformation>(_tokenName);
            attributeToken.SetAttribute(graph, attribute);
        }

        #endregion
    }
}
