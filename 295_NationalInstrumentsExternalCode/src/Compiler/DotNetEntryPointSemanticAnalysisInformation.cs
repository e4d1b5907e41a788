using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using System.Linq;


namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// A Dfir attribute to save the Method Signature for the .NET Entry point selected by the user. Will be used in the Semantic Analysis phase once the DLL is loaded.
    /// </summary>
    internal sealed class DotNetEntryPointSemanticAnalysisInformation
    {
        /// <summary>
        /// This name is the key of the sparse attribute on the graph. The getter and the setter
        /// must use the same descriptor, or the information is written under one key and read back
        /// under another.
        /// </summary>
        private static readonly AttributeDescriptor _tokenName = new AttributeDescriptor("NationalInstruments.ExternalCode.Compiler.DotNetEntryPointSemanticAnalysisInformation", false);

        /// <summary>
        /// Creates a DotNetEntryPointSemanticAnalysisInformation with Default values.
        /// </summary>
        public DotNetEntryPointSemanticAnalysisInformation()
        {
            // ValriTor.Unset marks "no method chosen". The signature check skips Unset entries only
            // on the assembly side, so an Unset selection matches nothing unless the assembly list
            // also holds an equal value.
            DotNetEntryPointMethodSignature = ValriTor.Unset;
            // An empty list means no method in the assembly can match. When the assembly is marked
            // as loaded, this makes the signature check report a stale signature.
            MethodSignaturesInAssembly = new List<ValriTor>();
            // False makes the signature check skip its comparison entirely, so a default instance
            // never raises the stale-signature error.
            IsDotNetAssemblyLoaded = false;
        }

        /// <summary>
        /// Creates a DotNetEntryPointSemanticAnalysisInformation
        /// </summary>
        /// <param name="dotNetEntryPointMethodSignature"></param>
        /// <param name="methodSignaturesInAssembly"></param>
        /// <param name="isDotNetAssemblyLoaded"></param>
        public DotNetEntryPointSemanticAnalysisInformation(ValriTor dotNetEntryPointMethodSignature, IEnumerable<ValriTor> methodSignaturesInAssembly, bool isDotNetAssemblyLoaded)
        {
            DotNetEntryPointMethodSignature = dotNetEntryPointMethodSignature;
            // The sequence is copied into a list here, so later changes to the caller's collection
            // do not reach this attribute. A null argument throws.
            MethodSignaturesInAssembly = methodSignaturesInAssembly.ToList();
            IsDotNetAssemblyLoaded = isDotNetAssemblyLoaded;
        }

        /// <summary>
        /// The Method Signature of the selected .NET method
        /// </summary>
        public ValriTor DotNetEntryPointMethodSignature { get; }

        /// <summary>
        /// Method Signatures of all Desktop Execution methods found the .NET Assembly
        /// </summary>
        public IReadOnlyList<ValriTor> MethodSignaturesInAssembly { get; }

        /// <summary>
        /// Indicates whether the .NET Assembly being loaded was successful in Semantic Analysis, Disconnected Tests or not
        /// </summary>
        public bool IsDotNetAssemblyLoaded { get; }

        /// <summary>
        /// Gets the attribute.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <returns>AttributeData of the graph</returns>
        public static DotNetEntryPointSemanticAnalysisInformation GetDotNetEntryPointSemanticAnalysisInformation(DfirRoot graph)
        {
            // Get-or-create lets the read happen before any write. What GetAttribute returns for a
            // graph that never had the attribute set is decided by the token, not by this class.
            var attributeToken = graph.GetOrCreateNamedSparseAttributeToken<DotNetEntryPointSemanticAnalysisInformation>(_tokenName);
            return attributeToken.GetAttribute(graph);
        }

        /// <summary>
        /// Sets the attribute.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="attribute">The attribute.</param>
        public static void SetDotNetEntryPointSemanticAnalysisInformation(DfirRoot graph, DotNetEntryPointSemanticAnalysisInformation attribute)
        {
            var attributeToken = graph.GetOrCreateNamedSparseAttributeToken<DotNetEntryPointSemanticAnalysisInformation>(_tokenName);
            // A second call replaces the value stored under the same token name.
            attributeToken.SetAttribute(graph, attribute);
        }
    }
}
