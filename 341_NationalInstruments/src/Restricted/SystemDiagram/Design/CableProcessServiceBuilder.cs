/*
 * Registers one shared MEF builder that attaches a CableWireService as the
 * ISystemDiagramWireService for CableKind content when the services for the system model namespace
 * named in its attribute are built.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   [Export(typeof(IProcessServiceBuilder))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
   internal class CableProcessServiceBuilder : IProcessServiceBuilder
   {
      public void Build(IProcessServiceBuilderHelper helper)
      {
         helper.RegisterService<ISystemDiagramWireService, CableKind>(new CableWireService());
      }
   }
}
