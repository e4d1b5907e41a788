using NationalInstruments.Compiler;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// The extended qualified name of a source-model element (written new: the debug VI names the diagrams and nodes it
    /// steps through so; the tree declares the name only for envoys, and for an envoy's content by its id).
    /// </summary>
    internal static class ContentQualifiedNameExtensions
    {
        /// <summary>
        /// The name of the content in the envoy that references its definition.
        /// </summary>
        internal static ExtendedQualifiedName CreateExtendedQualifiedName(this Content content)
        {
            return content.ElementServices.ReferencingEnvoy.CreateContentExtendedQualifiedName(content.Identifier);
        }
    }
}
