using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Describes a component configuration's exports.  This class provides accessors to the exported properties
    /// as well as monitors the model to detect export changes and fire change notifications. This enables the
    /// exported configuration properties to participate in the depdency process, enabling dependency propagation
    /// and change notifications. <see cref="ComponentConfigurationDependencyTargetExportService"/>
    /// </summary>
    public class ComponentConfigurationDependencyTargetExportService : SimpleDependencyExportService
        , IComponentConfigurationDependencyTargetExport
    {
        /// <summary>
        /// The assoicated element of the dependency target export.
        /// </summary>
        public override Element TargetElement
        {
            // The target element is the envoy's reference element; ComponentConfiguration casts
            // it, so binding this service to anything other than a component configuration throws
            // on first use.
            get { return AssociatedEnvoy.ReferenceElement; }
        }

        /// <summary>
        /// The assocaited component configuration of the dependency target export.
        /// </summary>
        public ComponentConfiguration ComponentConfiguration => (ComponentConfiguration)TargetElement;

        /// <summary>
        /// The qualified scope of the component config.
        /// </summary>
        public IQualifiedScope Scope => ComponentConfiguration.ComponentDefinition.ReferencingEnvoy.GetOwningTargetScope().Scope;

        /// <summary>
        /// The name of the configuration.
        /// </summary>
        public string ConfigurationName => ComponentConfiguration.Name;

        /// <summary>
        /// The subtype of the configuration.
        /// </summary>
        public IComponentSubtype ComponentSubtype { get; private set; }

        /// <summary>
        /// A collection of the top-level envoys.
        /// </summary>
        public IEnumerable<QualifiedName> TopLevelEnvoys => _topLevelEnvoys;

        /// <summary>
        /// A collection of the exported envoys.
        /// </summary>
        public IEnumerable<QualifiedName> ExportedEnvoys => _exportedEnvoys;

        /// <summary>
        /// A collection of the always-include envoys.
        /// </summary>
        public IEnumerable<QualifiedName>AlwaysIncludedEnvoys => _alwaysIncludedEnvoys;       

        /// <summary>
        /// Snapshot of the last seen configuration state; GetExportChangesFromTransaction compares
        /// the previous snapshot with a fresh one to decide which property names changed.
        /// </summary>
        private string _configurationName;
        private HashSet<QualifiedName> _topLevelEnvoys;
        private HashSet<QualifiedName> _exportedEnvoys;
        private HashSet<QualifiedName> _alwaysIncludedEnvoys;
        private bool _cacheInitialized;       

        /// <inheritdoc/>
        protected override void InitExports()
        {
            // The cache must be filled before any transaction is examined; until then
            // GetExportChangesFromTransaction reports nothing.
            ResetModelCache();
            _cacheInitialized = true;
        }

        private void ResetModelCache()
        {
            _configurationName = ComponentConfiguration.Name;
            ComponentSubtype = ComponentConfiguration.ComponentSubtype;
            // New sets are allocated rather than cleared, because callers hold the old instances
            // to compare them after the reset.
            _topLevelEnvoys = new HashSet<QualifiedName>();
            _exportedEnvoys = new HashSet<QualifiedName>();
            _alwaysIncludedEnvoys = new HashSet<QualifiedName>();

            foreach (var property in ComponentConfiguration.Properties)
            {
                // Names are made relative to the owning target scope, so the same envoy always
                // maps to the same key and set comparisons ignore where the scope sits.
                var qualifiedName = property.AssociatedEnvoy.MakeRelativeQualifiedName(Scope);
                if (property.TopLevel)
                {
                    _topLevelEnvoys.Add(qualifiedName);
                }
                if (property.Exported)
                {
                    _exportedEnvoys.Add(qualifiedName);
                }
                if (property.AlwaysInclude)
                {
                    _alwaysIncludedEnvoys.Add(qualifiedName);
                }
            }
        }

        /// <summary>
        /// Returns the change set of property changes that could have affected exports. The components watching the exports on a configuration relies on the
        /// correct propety changes being returned from this method.
        /// </summary>
        protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            var changedProperties = new List<string>();

            // A transaction touching only other elements produces an empty list and leaves the
            // cache untouched.
            if (IsCacheValid() && e.Transactions.Any(IsTransactionItemForThisConfiguration))
            {
                // Track our list of exports so we can reset our cache and then test if anything changed.
                var oldConfigurationName = _configurationName;
                var oldComponentSubtype = ComponentSubtype;
                var oldTopLevelEnvoys = _topLevelEnvoys;
                var oldExportedEnvoys = _exportedEnvoys;
                var oldAlwaysIncludedEnvoys = _alwaysIncludedEnvoys;
                ResetModelCache();

                // Each differing part adds its own property name, so observers filtering on
                // specific names only hear about relevant changes; for example, exporting one
                // envoy adds only the exported property name.
                if (oldConfigurationName != _configurationName)
                    changedProperties.Add(ComponentDependencyTargetExportExtensions.ConfigurationNamePropertyName);
                if (oldComponentSubtype != ComponentSubtype)
                    changedProperties.Add(ComponentDependencyTargetExportExtensions.ConfigurationComponentSubtypePropertyName);
                // SetEquals ignores order, so reordering properties without changing membership
                // reports no change.
                if (!oldTopLevelEnvoys.SetEquals(_topLevelEnvoys))
                    changedProperties.Add(ComponentDependencyTargetExportExtensions.ConfigurationTopLevelPropertyName);
                if (!oldExportedEnvoys.SetEquals(_exportedEnvoys))
                    changedProperties.Add(ComponentDependencyTargetExportExtensions.ConfigurationExportedPropertyName);
                if (!oldAlwaysIncludedEnvoys.SetEquals(_alwaysIncludedEnvoys))
                    changedProperties.Add(ComponentDependencyTargetExportExtensions.ConfigurationAlwaysIncludePropertyName);

                // T4NC lets us define our exports on the component config, but then we still 
                // have to do our own dependency tracking for value changes to those exports.
                changedProperties.AddRange(ComponentSubtype.GetDependencyExportChangesFromTransaction(ComponentConfiguration, e));
            }
            return changedProperties;
        }

        private bool IsTransactionItemForThisConfiguration(TransactionItem transactionItem)
        {
            if (transactionItem.TargetElement == TargetElement) // Our target changed
                return true;
            // Changes to any descendant, such as a property of this configuration, also count as
            // affecting this configuration.
            if (TargetElement.IsAncestorOf(transactionItem.TargetElement)) // One of our dependencies changed
                return true;
            return false;
        }

        private bool IsCacheValid()
        {
            return _cacheInitialized;
        }
    }
}
