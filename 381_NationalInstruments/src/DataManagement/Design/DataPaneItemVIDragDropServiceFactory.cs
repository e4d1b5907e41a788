/*
 * Supplies the drag-and-drop service for envoys bound to the TDMS data item, group and root
 * keywords. It is exported for IProjectDragDropSupport with a weight of 0.75. The service it
 * creates allows a drag only for a valid data element within the size limit, then puts a control
 * script in the front panel format and a constant script in the block diagram format.
 */
namespace NationalInstruments.DataManagement.Design 
{
	using System.ComponentModel.Composition;
	using NationalInstruments.Core;
	using NationalInstruments.Design;
	using NationalInstruments.Editing;
	using NationalInstruments.Restricted;
	using NationalInstruments.Restricted.DataManagement.Design;
	using NationalInstruments.DataManagement.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.Validation;
	using NationalInstruments.ProjectExplorer;
	using System.Windows;
	using NationalInstruments.Core.ExecutionTrace;
	
	/// <summary>
	/// Factory class for IProjectDragDropSupport
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IProjectDragDropSupport))]
	[BindsToKeyword("TDMSDataItemDefinition")]
	[BindsToKeyword("TDMSGroupDefinition")]
	[BindsToKeyword("TDMSRootDefinition")]
    [Weight(0.75d)]
	public class DataPaneItemVIDragDropServiceFactory : EnvoyServiceFactory 
	{
		/// <inheritdoc />
		protected override EnvoyService CreateService() 
		{
			// Each call returns a new instance; the only field of the service is its static cookie
			// category name, so instances share nothing except cookies filed under that category.
			return new DataPaneItemVIDragDropService();
		}
	}
}
