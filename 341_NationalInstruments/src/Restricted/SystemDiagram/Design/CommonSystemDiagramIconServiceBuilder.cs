/*
 * Registers, as a shared MEF part for the common system model namespace, a
 * SystemHardwareGroupService for the IO hardware group under IOKind, so IOKind content reports
 * that group.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   [PartCreationPolicy(CreationPolicy.Shared), Export(typeof(IProcessServiceBuilder)), ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
   internal class CommonSystemDiagramIconServiceBuilder : IProcessServiceBuilder
   {
      public void Build(IProcessServiceBuilderHelper helper)
      {
         helper.RegisterService<ISystemHardwareGroupService, IOKind>(new SystemHardwareGroupService(SystemHardwareConstants.IoSystemHardwareGroup));
      }
   }
}
