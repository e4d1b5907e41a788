/*
 * Extension helpers register a visibility service for a content kind, with the diagram-level
 * overload registering one instance under the diagram interface and then under the document
 * interface.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal static class SystemDiagramContentVisibilityServiceExtensions
    {
        public static void RegisterDiagramContentVisibilityService<TContentKind>(this IKindServiceBuilderHelper helper, ISystemDocumentContentVisibilityService service) where TContentKind : Kind
        {
            helper.RegisterService<ISystemDocumentContentVisibilityService, TContentKind>(service);
        }

        public static void RegisterDiagramContentVisibilityService<TContentKind>(this IKindServiceBuilderHelper helper, ISystemDiagramContentVisibilityService service) where TContentKind : Kind
        {
            helper.RegisterService<ISystemDiagramContentVisibilityService, TContentKind>(service);
            // The cast selects the document-level overload; without it, overload resolution would
            // choose this same method and recurse without end.
            helper.RegisterDiagramContentVisibilityService<TContentKind>((ISystemDocumentContentVisibilityService)service);
        }
    }
}
