/*
 * Gives envoys bound to the DefaultTarget keyword an in-scope rules service whose every check
 * returns false, so nothing is disallowed.
 */
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
	[ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
	[BindsToKeyword("DefaultTarget")]
	public class DefaultTargetCreateRulesServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return new AllowSupportForItemsInScopeService();
		}
	}
}
