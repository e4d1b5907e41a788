/*
 * Keeps a cache of one component configuration's name, subtype and three sets of member envoy
 * information (top-level, exported and always-included), and reports which of these changed after
 * a transaction. InitExports fills the cache through ResetModelCache and marks it initialized. For
 * each later transaction that touches the configuration or any element beneath it,
 * GetExportChangesFromTransaction keeps the old values, rebuilds the cache and compares old with
 * new. It returns the names from ComponentDependencyTargetExportExtensions for what differs,
 * followed by any names the subtype reports. Until InitExports has run, nothing is reported.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    [System.Obsolete("IComponentConfigurationDependencyTargetExport is unused. Use ComponentDefinitionCacheService instead.", false)]
	internal class ComponentConfigurationDependencyTargetExportService : SimpleDependencyExportService, IComponentConfigurationDependencyTargetExport
	{
		private string _configurationName;
		/// <summary>
		/// Hash sets compare by EnvoyInformation equality, so duplicate entries collapse and
		/// SetEquals ignores order.
		/// </summary>
		private HashSet<EnvoyInformation> _topLevelMembers;
		private HashSet<EnvoyInformation> _exportedMembers;
		private HashSet<EnvoyInformation> _alwaysIncludedMembers;
		/// <summary>
		/// Set only by InitExports; before that, the three sets are still null and transactions
		/// report no changes.
		/// </summary>
		private bool _cacheInitialized;

		public ComponentConfiguration ComponentConfiguration => (ComponentConfiguration)AssociatedEnvoy.ReferenceElement;

		/// <inheritdoc />
		public override Element TargetElement => AssociatedEnvoy?.ReferenceElement;
		/// <summary>
		/// The direct cast throws if the owning target scope of the definition's referencing envoy
		/// is not an IQualifiedScopeService.
		/// </summary>
		public Linking.IQualifiedScope Scope => ((Linking.IQualifiedScopeService)ComponentConfiguration.ComponentDefinition.ReferencingEnvoy.GetOwningTargetScope()).Scope;
		public string ConfigurationName => ComponentConfiguration.Name;
		public IComponentSubtype ComponentSubtype { get; private set; }

		public IEnumerable<EnvoyInformation> TopLevelMembers => _topLevelMembers;
		public IEnumerable<EnvoyInformation> ExportedMembers => _exportedMembers;
		public IEnumerable<EnvoyInformation> AlwaysIncludedMembers => _alwaysIncludedMembers;

		protected override void InitExports()
		{
			ResetModelCache();
			_cacheInitialized = true;
		}

		private void ResetModelCache()
		{
			_configurationName = ComponentConfiguration.Name;
			ComponentSubtype = ComponentConfiguration.ComponentSubtype;

			// New sets are allocated rather than cleared, so a caller still holding the previous
			// sets keeps their old contents for comparison.
			_topLevelMembers = new HashSet<EnvoyInformation>();
			_exportedMembers = new HashSet<EnvoyInformation>();
			_alwaysIncludedMembers = new HashSet<EnvoyInformation>();

			// A property with several flags lands in several sets; for example, TopLevel and
			// Exported both true put the same envoy info in the first two sets.
			foreach (var componentItemProperties in ComponentConfiguration.Properties)
			{
				var envoyInfo = componentItemProperties.AssociatedEnvoyInformation;
				if (componentItemProperties.TopLevel)
				{
					_topLevelMembers.Add(envoyInfo);
				}

				if (componentItemProperties.Exported)
				{
					_exportedMembers.Add(envoyInfo);
				}

				if (componentItemProperties.AlwaysInclude)
				{
					_alwaysIncludedMembers.Add(envoyInfo);
				}
			}
		}

		protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
		{
			var propertiesToNotify = new List<string>();
            
			if (IsCacheValid() &&
				e.Transactions.Any(IsTransactionItemForThisConfiguration))
			{
				// These references must be taken before ResetModelCache replaces the fields, or
				// the comparisons below would compare the new cache with itself.
				var currentConfigName = _configurationName;
				var currentComponentSubtype = ComponentSubtype;
				var originalTopLevelMembers = _topLevelMembers;
				var originalExportedMembers = _exportedMembers;
				var originalAlwaysIncludedMembers = _alwaysIncludedMembers;

				ResetModelCache();

				// For example, renaming the configuration from A to B adds ConfigurationName to
				// the list.
				if (currentConfigName != _configurationName)
				{
					propertiesToNotify.Add(ComponentDependencyTargetExportExtensions.ConfigurationNamePropertyName);
				}

				if (currentComponentSubtype != ComponentSubtype)
				{
					propertiesToNotify.Add(ComponentDependencyTargetExportExtensions.ConfigurationComponentSubtypePropertyName);
				}

				if (!originalTopLevelMembers.SetEquals(_topLevelMembers))
				{
					propertiesToNotify.Add(ComponentDependencyTargetExportExtensions.ConfigurationTopLevelPropertyName);
				}

				if (!originalExportedMembers.SetEquals(_exportedMembers))
				{
					propertiesToNotify.Add(ComponentDependencyTargetExportExtensions.ConfigurationExportedPropertyName);
				}

				if (!originalAlwaysIncludedMembers.SetEquals(_alwaysIncludedMembers))
				{
					propertiesToNotify.Add(ComponentDependencyTargetExportExtensions.ConfigurationAlwaysIncludePropertyName);
				}

				// Add property names to notify for subtype.
				propertiesToNotify.AddRange(ComponentSubtype.GetDependencyExportChangesFromTransaction(ComponentConfiguration, e));
			}

			return propertiesToNotify;
		}

		private bool IsTransactionItemForThisConfiguration(TransactionItem transactionItem)
		{
			// Matches the configuration itself or any descendant, so an edit to one of its item
			// properties counts as a change to this configuration.
			if (transactionItem.TargetElement == ComponentConfiguration)
			{
				return true;
			}
			else if (ComponentConfiguration.IsAncestorOf(transactionItem.TargetElement))
			{
				return true;
			}

			return false;
		}

		private bool IsCacheValid()
		{
			return _cacheInitialized;
		}
	}
}
