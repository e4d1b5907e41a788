using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
	/// <summary>
	/// Contains helper methods to log CEIP entries for the FlexLogger provider for DAQmx.
	/// </summary>
	public class DAQmxCeipHelper
	{
		/// <summary>
		/// Defines property names used to log that a DAQ module was reassigned.
		/// </summary>
		private enum DaqModuleReassignProperty
		{
			/// <summary>
			/// The product identifier of the source module.
			/// </summary>
			SourceModuleProductIdentifier,

			/// <summary>
			/// The product identifier of the module used as target in the reassignment.
			/// </summary>
			TargetModuleProductIdentifier
		}

		/// <summary>
		/// Defines property names used to log disabled DAQ modules.
		/// </summary>
		private enum DisabledDaqModulesProperty
		{
			/// <summary>
			/// Product identifiers of disaled modules on the installed system.
			/// </summary>
			DisabledModulesProductIdentifiers,
		}

		/// <summary>
		/// Logs that a module used in the current system was reassigned with a different module.
		/// </summary>
		public void LogModuleReassign(ulong sourceModuleProductIdentifier, ulong targetModuleProductIdentifier) {
			// The enum members are the property names in the usage record, so renaming a member
			// changes the logged field name.
			var telemetryDictionary = new Dictionary<DaqModuleReassignProperty, object>()
			{
				{ DaqModuleReassignProperty.SourceModuleProductIdentifier, sourceModuleProductIdentifier },
				{ DaqModuleReassignProperty.TargetModuleProductIdentifier, targetModuleProductIdentifier }
			};

			// The event name is the key the usage record is filed under; changing it splits the
			// data from earlier records.
			CoreEventSource.Log.LogUsage(
				"FLEXLOGGER_MODULE_REASSIGNED",
				telemetryDictionary);
		}

		/// <summary>
		/// Logs that a module used in the current system was removed.
		/// </summary>
		public void LogModuleRemove(ulong moduleProductIdentifier) {
			// A removal is logged as a reassignment whose target identifier is 0, so removals
			// share the reassign event name.
			LogModuleReassign(moduleProductIdentifier, 0); // 0 is an invalid (default) product identifier.
		}

		/// <summary>
		/// Logs the product identifiers of any modules that are disabled on the installed system.
		/// </summary>
		public void LogDisabledModules(DAQmxProcessingElementModel peModel) {
			// The list holds every module whose Available flag is false; an empty list is still
			// logged when none are disabled.
			var disabledModuleProductIds = peModel.Modules.Where(m => !m.Available).Select(m => m.ProductIdentifier).ToList();
			var telemetryDictionary = new Dictionary<DisabledDaqModulesProperty, object>()
			{
				{ DisabledDaqModulesProperty.DisabledModulesProductIdentifiers, disabledModuleProductIds }
			};

			CoreEventSource.Log.LogUsage(
				"FLEXLOGGER_MODULES_DISABLED",
				telemetryDictionary);
		}
	}
}
