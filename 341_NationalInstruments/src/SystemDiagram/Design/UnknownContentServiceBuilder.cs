/*
 * Registers the unknown kind's designer services: command content, context help, SCT content and a
 * 16x16 icon. Each registration binds one service instance to UnknownKind through the helper
 * passed to Build.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The Shared policy makes MEF reuse a single builder instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
    internal sealed class UnknownContentServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<CommandContentService, UnknownKind>(new UnknownContentCommandContentService());

            // The first lambda ignores its arguments and always returns the same domain id. The
            // second lambda returns the item's Name.
            var contextHelpProcessService = new ContextHelpProcessService(
                (d, c) => ContextHelpHelper.DomainId,
                c => c.Name);

            ContextHelpService.RegisterContextHelpService<UnknownKind>(helper, contextHelpProcessService);

            // The SCT service gets the kind instance resolved from the helper.
            helper.RegisterService<ISystemDocumentSctContentService, UnknownKind>(
                new UnknownSctContentService(helper.GetKind<UnknownKind>()));

            // The URI is made from this builder's type and the relative path of the icon.
            var iconUri = ResourceHelpers.MakeResourceUri(
                typeof(UnknownContentServiceBuilder),
                "SystemDiagram/Design/Images/Sct/UnknownSctIcon_16x16.xml");
            helper.RegisterService<SystemDiagramIconService, UnknownKind>(new SystemDiagramIconService(iconUri));
        }
    }
}
