/*
 * Registers on PXI chassis kinds a context-help service that answers only for chassis slot
 * content, using the enclosing chassis's help domain and an ID built from the slot number.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Design;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Pxi.SystemDiagram.Design
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder(PxiSystemModelNamespaceSchema.ParsableNamespaceName)]
	public class PxiChassisSlotHelpProcessServiceBuilder : IProcessServiceBuilder
	{
		public void Build(IProcessServiceBuilderHelper helper)
		{
			helper.RegisterService<IContextHelpParentProcessService, PxiChassisKind>(new ContextHelpChassisSlotParentProcessService());
		}

		private class ContextHelpChassisSlotParentProcessService : IContextHelpParentProcessService
		{
			public bool TryGetContextHelpId(ISystemModelContent content, out string domain, out string id)
			{
				domain = null;
				if (!content.IsKind<ChassisSlotKind>())
				{
					id = null;
					return false;
				}
				int slotNumber;
				// The return value is not checked, so whatever this call leaves in slotNumber goes
				// into the ID.
				content.TryGetValue(Symbols.SlotNumber, out slotNumber);
				// First throws when there is no PXI chassis ancestor.
				var chassisNode = content.AncestorContent.OfKind<PxiChassisKind>().First();
				var chassisHelpId = ContextHelpHelper.GetContextHelpIdInfo(null, null, chassisNode).GetHelpId();
				string versionNumber;
				string suffix;
				// Only the domain is kept; the version and suffix are discarded.
				HelpCommonHelpers.RetrieveHelpIdComponents(chassisHelpId, out domain, out versionNumber, out suffix);
				// For example, slot 3 gives "Slot3".
				id = "Slot" + slotNumber;
				return true;
			}
		}
	}
}
