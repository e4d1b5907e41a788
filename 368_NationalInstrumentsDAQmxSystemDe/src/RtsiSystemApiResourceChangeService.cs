using System.ComponentModel.Composition;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
	/// <summary>
	/// Responsible for handling RTSI resource changes.  Directs the model from and to property
	/// bags.
	/// </summary>
	public class RtsiSystemApiResourceChangeService : SystemApiResourceChangeService
	{
		#region SystemApiResourceChangeHandler Members

		/// <summary>
		/// Deployment requests in any other mode, such as delete, are rejected for cables.
		/// </summary>
		protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
		{
			// We support create and modify, but no other resource change commands make sense for RTSI.
			return mode == ResourceChangeMode.Create 
			    || mode == ResourceChangeMode.Modify;
		}

		/// <summary>
		/// Copies the driver's property bag into the model: the provided sync name and one
		/// reservation per sync line.
		/// </summary>
		protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
		{
			context.UpdateSymbolFromBag(bag, AttributeTag.ProvidesSyncName,
				DAQmxSymbols.ProvidesSyncName, content, x => (string) x);

			// The reservation list is read using the count stored under the sync-line count tag.
			// Each raw value is unboxed as uint, then cast to int and to the enum. The unbox step
			// needs the boxed value to be exactly a uint.
			ResourceChangeServiceUtilities.UpdateListSymbolFromBag(
				context,
				bag,
				AttributeTag.StaticSyncReservations,
				AttributeTag.NumSyncLines,
				DAQmxSymbols.StaticSyncReservations,
				content,
				x => (SyncReservationType) (int) (uint) x.Value);
		}

		#endregion

		#region SystemApiResourceChangeService Members

		/// <summary>
		/// Writes the reservation list from the change back into the bag, together with its line
		/// count, and marks the entries as changed on a modify.
		/// </summary>
		protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, NationalInstruments.SystemApi.PropertyBag bag, IResourceChangeContext context)
		{
			ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList<SyncReservationType>(
				bag,
				AttributeTag.NumSyncLines,
				AttributeTag.StaticSyncReservations,
				DAQmxSymbols.StaticSyncReservations,
				changeDescriptor,
				x => (SysProperty) (uint) x,
				markAsChangedIfModify: true);
		}
		
		#endregion
	}
}
