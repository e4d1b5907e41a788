/*
 * Shared MEF builder that gives UnknownKind content a command content service, context help and an
 * SCT content service when the system model core services are built.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   [Export(typeof(IProcessServiceBuilder))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
   internal class UnknownContentServiceBuilder : IProcessServiceBuilder
   {
      public void Build(IProcessServiceBuilderHelper helper)
      {
         helper.RegisterService<CommandContentService, UnknownKind>(new UnknownContentCommandContentService());
         // Context help maps every content to the common domain id and uses the bare content name
         // as its topic key.
         var ctxService = new ContextHelpProcessService((d, c) => ContextHelpHelper.DomainId, c => c.Name);
         ContextHelpService.RegisterContextHelpService<UnknownKind>(helper, ctxService);
         helper.RegisterService<ISystemDocumentSctContentService, UnknownKind>(
            new UnknownSctContentService(helper.GetKind<UnknownKind>()));
      }
   }
}
