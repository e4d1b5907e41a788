using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Pxi.Platform.Conversion;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.Platform.SystemModel;

namespace NationalInstruments.Restricted.Pxi.Platform.Conversion
{
	/// <summary>
	/// Converts a .LLB file target into a PXI target in the System Definition file.
	/// </summary>
	public abstract class ConvertToRealTimePxiTarget : TargetConverter
	{
		/// <summary>
		/// ConvertItem method converts a PXI .llb file to a PXI target and adds that target
		/// to target's equivalent robust system model facade.
		/// </summary>
		public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
		{
			// The new target goes into the project's system diagram facade.
			var facade = EnvoyManagementUtilities.FindSystemDiagramFacade(context.Project);
			IProcess content;
			// Creating the item and copying its properties happen in one transaction, so they are
			// committed together.
			using (var transaction = facade.TransactionManager.BeginTransaction("Add PXI target", TransactionPurpose.User))
			{
				// Every converted target becomes this one catalog item, regardless of what the
				// source item was.
				content = facade.Instantiate(Pxie8135RTControllerCatalogItem.Name);

				RemoteNativeTargetConversionHelpers.CopyRemoteNativeTargetPropertiesFromItem(item, content, context);
				transaction.Commit();
			}

			// The warning is logged for every converted item, even when the conversion succeeds.
			context.ErrorLog.LogMessage(PxiConversionMessageFactory.PxiTargetNotSupported(item.ItemName));
			// Create a convertedProjectItem from the facade addition
			return RemoteNativeTargetConversionHelpers.CreateConvertedProjectItemFromContent(item, parent, context, content);
		}

		/// <summary>
		/// Use the helper for superclasses of the RemoteNativeTransportTarget kind.
		/// </summary>
		/// <param name="projectTargetBuilder">The project target builder.</param>
		public override void ComputeTargetDependencies(ProjectTargetBuilder projectTargetBuilder)
		{
			// Dependency computation is handed off to the shared remote native target helper.
			RemoteNativeTargetConversionHelpers.ComputeTargetDependencies(projectTargetBuilder);
		}
	}
}
