/*
 * Exports a project service factory for ICreateItemsInScopeRules, bound to the DataDepot keyword,
 * that builds the rules service through its Host. Under those rules a document can be created in
 * scope only when its model definition type is a TDMS data item, a TDMS group or a DataDepot items
 * group, and the scope reports that it is not a target.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.DataManagement.SourceModel
{
	/// <summary>
	/// Scopes out the required interfaces for DataDepots
	/// </summary>
	[ExportProjectServiceFactory(typeof(ICreateItemsInScopeRules))]
	[BindsToKeyword("DataDepot")]
	public class DataDepotScopeCreateRulesServiceFactory : ProjectServiceFactory
	{
		/// <inheritdoc />
		protected override IProjectService CreateService()
        {
            return Host.CreateInstance<DataDepotScopeCreateRulesService>();
        }
	}

    /// <summary>
    /// Scopes out the required interfaces for DataDepots
    /// </summary>
    public class DataDepotScopeCreateRulesService : CreateItemsInScopeRulesServiceBase
	{
	    /// <inheritdoc />
	    public override bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
	    {
	        if ((modelDefinitionType == "TDMSDataItemDefinition") ||
                (modelDefinitionType == "TDMSGroupDefinition") ||
	            (modelDefinitionType == "DataDepotItemsGroup"))
	            return false;
	        // Disallows every other model definition type, including one that is not recognized.
	        return true;
	    }

	    /// <inheritdoc />
	    public override bool IsTarget => false;
	}
}
