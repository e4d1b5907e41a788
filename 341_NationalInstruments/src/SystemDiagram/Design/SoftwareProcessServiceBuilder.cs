/*
 * Registers a context help service for software kinds, whose help key is the last dot-separated
 * segment of the host's document type. When the document type is empty, the kind's own local name
 * is used instead. The domain passes through unchanged.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design;

[PartCreationPolicy(CreationPolicy.Shared)]
[ProcessServiceBuilder(SystemModelNamespaceSchema.ParsableNamespaceName)]
internal sealed class SoftwareProcessServiceBuilder : IProcessServiceBuilder
{
    public void Build(IProcessServiceBuilderHelper helper)
    {
        ContextHelpService.RegisterContextHelpService<SoftwareKind>(helper, new ContextHelpProcessService(
            (domain, host) => domain,
            host =>             {
                // The return value of `TryGetValue` is ignored; the `IsEmpty` check on the next
                // line decides which name is used.
                host.TryGetValue(SystemModel.Symbols.DocumentType, out BindingKeyword documentType);
                string softwareKindUniqueIdentifier = documentType.IsEmpty() ? host.Kind.Name.LocalName : documentType.LocalName;
                int index = softwareKindUniqueIdentifier.LastIndexOf('.');

                // For example, "A.B.Widget" yields "Widget"; a name with no dot is returned whole.
                return softwareKindUniqueIdentifier.Substring((index >= 0) ? (index + 1) : 0);
            }));
    }
}
