/*
 * Supplies the data pane copy service for envoys bound to the DataDepot, TDMS data item and TDMS
 * group keywords, with a weight of 0.75. Unlike the drag-and-drop factory it does not bind the
 * TDMS root keyword. The service it creates refuses cut and paste; copy places two merge scripts
 * and the envoy identifier on the clipboard.
 */
namespace NationalInstruments.DataManagement.Design 
{
	using System.ComponentModel.Composition;
	using NationalInstruments.Core;
	using NationalInstruments.DataManagement.SourceModel;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Design;
	using NationalInstruments.Editing;
	using NationalInstruments.ProjectExplorer;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.Validation;
	
	
	/// <summary>
	/// Factory class for IDataPaneItemCopyPasteService
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IDataPaneItemCopyPasteService))]
	[BindsToKeyword("DataDepot")]
	[BindsToKeyword("TDMSDataItemDefinition")]
	[BindsToKeyword("TDMSGroupDefinition")]
    [Weight(0.75d)]
	public class ItemVICopyPasteServiceFactory : EnvoyServiceFactory 
	{
		/// <summary>
		/// Creates a DataPaneItemVICopyPasteService
		/// </summary>
		/// <returns></returns>
		protected override EnvoyService CreateService() 
		{
			// Each call returns a new instance, which keeps no per-copy state; each OnCopy first
			// clears the cookies in its category, so only the latest copy's cookies remain there.
			return new DataPaneItemVICopyPasteService();
		}
	}
}
