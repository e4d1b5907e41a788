/*
 * Registers services for one system-model namespace: a single command-content service shared by
 * two device kinds, and reconfigurable port services for a third kind.
 */
#region Using Directives

using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Mxi.Devices.SystemModel;
using NationalInstruments.Mxi.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

#endregion Using Directives

namespace NationalInstruments.Restricted.Mxi.Devices.SystemDiagram.Design
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel")]
	internal class MxiViewProcessServiceBuilder : IProcessServiceBuilder
	{
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// One instance serves both kinds; each cast below throws InvalidCastException if the
			// helper does not also implement IKindServiceBuilderHelper.
			var commandContentService = new RemoveFindExamplesCommandContentService();
			((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, PciMxiModuleKind>(commandContentService);
			((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, SwitchboxKind>(commandContentService);
			helper.RegisterReconfigurableMxiPortServices<PciReconfigurableMxiModuleKind>();
		}
	}
}
