/*
 * Registers a context help service for software-kind content whenever the process service builder
 * runs. The domain is passed through unchanged, and the help key for each content comes from
 * GetDocumentTypeFromContentType. That key is the last dot-separated segment of the content's
 * document type name, or of its kind name when no document type is set.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Exports a SoftwareProcessServiceBuilder
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal class SoftwareProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The first delegate hands the domain back as is, and the second computes the
            // per-content keyword.
            ContextHelpService.RegisterContextHelpService<SoftwareKind>(helper, new ContextHelpProcessService( (domain, content) => domain, GetDocumentTypeFromContentType));
        }

        /// <summary>
        /// Gets the context help key for software
        /// </summary>
        /// <param name="content">the content</param>
        /// <returns>the context help key</returns>
        private static string GetDocumentTypeFromContentType(ISystemModelContent content)
        {
            // The success flag is ignored, and the IsEmpty check below decides which name is used.
            content.TryGetValue(Symbols.DocumentType, out BindingKeyword documentType);
            string documentName = documentType.IsEmpty() ? content.Kind.Name.LocalName : documentType.LocalName;
            // Example: "A.B.Foo" has its last dot at index 3, so Substring(4) gives "Foo". A name
            // with no dot gives -1, so the whole name is kept.
            int helpKeywordStart = documentName.LastIndexOf('.');
            return documentName.Substring(helpKeywordStart >= 0 ? helpKeywordStart + 1 : 0);
        }
    }
}
