/*
 * Follows changes to a build specification's component configuration reference dependency sources
 * and tells dependency observers which properties changed for each component. After InitExports,
 * every transaction pushes a map from component name to changed property names. Owner changes
 * (added, moved or removed) and Target property changes fill the map, and the method returns the
 * union of those names. A map left empty is popped again. SignalStateChanged pops the top map
 * without checking it. Observers bound to a component receive only that component's names, and all
 * other observers receive the full set. Each SignalStateChanged call therefore needs an earlier
 * transaction that recorded at least one change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Service that exports the dependency target changes for the files whose dependency target is BuildSpecificationDefinition.
    /// </summary>
    public sealed class ComponentDependencyTargetExportService : SimpleDependencyExportService
    {
        /// <summary>
        /// One map per transaction, with the top map being the one currently filled or about to be
        /// signalled.
        /// </summary>
        private readonly Stack<Dictionary<QualifiedName, HashSet<string>>> _componentNamesToNotify = new Stack<Dictionary<QualifiedName, HashSet<string>>>();

        /// <summary>
        /// Stays false until InitExports, and until then transactions report nothing and push
        /// nothing.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Gets the BuildSpecification object on which this service is attached to.
        /// </summary>
        public BuildSpecificationDefinition BuildSpecification => (BuildSpecificationDefinition)AssociatedEnvoy?.ReferenceElement;

        /// <inheritdoc />
        public override Element TargetElement => AssociatedEnvoy?.ReferenceElement;

        /// <summary>
        /// Returns the ComponentConfigurationReference associated with the IComponentDependencyTargetExportChanged.
        /// </summary>
        /// <param name="componentDependencyTargetExportChanged">
        /// IComponentDependencyTargetExportChanged for which the ComponentConfigurationReference has to be received.
        /// </param>
        public ComponentConfigurationReference GetComponentConfigurationReference(IComponentDependencyTargetExportChanged componentDependencyTargetExportChanged)
        {
            // The property is read once and null is returned when no envoy is attached.
            var buildSpecification = BuildSpecification;
            if (buildSpecification == null)
                return null;
            // Returns the first reference whose ComponentName matches, or null if none does.
            return buildSpecification.ComponentConfigurationReferences.FirstOrDefault(ccr => ccr.ComponentName == componentDependencyTargetExportChanged.ComponentName);
        }

        /// <inheritdoc />
        protected override void InitExports()
        {
            // Drops maps left over from before a re-initialization.
            _componentNamesToNotify.Clear();
            // Until the first InitExports no dictionary is pushed and transactions report no
            // changes.
            _initialized = true;
        }

        /// <inheritdoc />
        protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            // Returned empty when the service is not initialized or no item concerns a dependency
            // source.
            HashSet<string> changedExports = new HashSet<string>();
            if (_initialized)
            {
                // AddPropertyChange writes into this freshly pushed map.
                _componentNamesToNotify.Push(new Dictionary<QualifiedName, HashSet<string>>());
                foreach (var transactionItem in e.Transactions)
                {
                    if (IsTransactionItemForComponentConfigurationReference(transactionItem))
                    {
                        // Both views of the item are built, but the owner change is checked first,
                        // so an item that is a valid owner change is never also counted as a
                        // Target change.
                        PropertyChange<ComponentConfigurationReferenceDependencySource, QualifiedName> propertyChange = transactionItem.AsPropertyChange<ComponentConfigurationReferenceDependencySource, QualifiedName>("Target");
                        TransactionOwnerChange<ComponentConfigurationReferenceDependencySource, BuildSpecificationDefinition> ownerChange = transactionItem.AsOwnerChange<ComponentConfigurationReferenceDependencySource, BuildSpecificationDefinition>();
                        if (ownerChange.IsValid)
                        {
                            // A moved source is reported the same way as a newly added one.
                            if (ownerChange.ChangeType == OwnerComponentChangeType.Added || ownerChange.ChangeType == OwnerComponentChangeType.Moved)
                            {
                                AddPropertyChange(ownerChange.Component, ComponentDependencyTargetExportExtensions.ComponentAddedPropertyName);
                                changedExports.Add(ComponentDependencyTargetExportExtensions.ComponentAddedPropertyName);
                            }
                            else if (ownerChange.ChangeType == OwnerComponentChangeType.Removed)
                            {
                                AddPropertyChange(ownerChange.Component, ComponentDependencyTargetExportExtensions.ComponentRemovedPropertyName);
                                changedExports.Add(ComponentDependencyTargetExportExtensions.ComponentRemovedPropertyName);
                            }
                        }
                        else if (propertyChange.IsValid)
                        {
                            // The source whose Target property changed is recorded as an
                            // active-configuration change for its component.
                            AddPropertyChange(propertyChange.TargetElement, ComponentDependencyTargetExportExtensions.ActiveConfigurationPropertyName);
                            changedExports.Add(ComponentDependencyTargetExportExtensions.ActiveConfigurationPropertyName);
                        }
                    }
                }
                // Popping an empty map keeps only maps with recorded changes on the stack.
                // Example: adding a source for A and retargeting B leaves {A: ComponentAdded, B:
                // ActiveConfiguration}.
                if (_componentNamesToNotify.Peek().Count == 0)
                {
                    _componentNamesToNotify.Pop();
                }
            }
            return changedExports;
        }

        /// <inheritdoc />
        protected override void SignalStateChanged(IEnumerable<string> propertyNames)
        {
            // This takes the map of the most recent transaction that recorded changes.
            var namesToNotify = _componentNamesToNotify.Pop();
            foreach (var dependencyTargetExportChangedTarget in GetObserversToNotifyOnStateChange(propertyNames))
            {
                var componentDependencyTargetExportChanged = dependencyTargetExportChangedTarget as IComponentDependencyTargetExportChanged;
                // Observers that are not component-bound, or whose ComponentName is empty, fall to
                // the else branch and receive every property name.
                if (componentDependencyTargetExportChanged != null && !componentDependencyTargetExportChanged.ComponentName.IsEmpty)
                {
                    var componentName = componentDependencyTargetExportChanged.ComponentName;
                    // A component-bound observer whose component was not touched in this
                    // transaction receives no notification.
                    if (namesToNotify.TryGetValue(componentName, out var componentSpecificProperties))
                    {
                        // Every per-component name should also be in the master set. A mismatch is
                        // logged, but the observer is still notified.
                        if (componentSpecificProperties.Any(prop => !propertyNames.Contains(prop)))
                        {
                            ReportErrorForPropertyNamesMismatch(propertyNames, componentName, componentSpecificProperties);
                        }
                        // The notification is started without waiting for it to finish.
                        dependencyTargetExportChangedTarget.OnExportsChangedAsync(AssociatedEnvoy, ExportsChangedData.CreateForPropertyChange(componentSpecificProperties)).IgnoreAwait();
                    }
                }
                else
                {
                    dependencyTargetExportChangedTarget.OnExportsChangedAsync(AssociatedEnvoy, ExportsChangedData.CreateForPropertyChange(propertyNames)).IgnoreAwait();
                }
            }
        }

        private void AddPropertyChange(ComponentConfigurationReferenceDependencySource componentConfigurationReference, string propertyName)
        {
            // Requires the map pushed by GetExportChangesFromTransaction to be on top.
            var namesToNotify = _componentNamesToNotify.Peek();
            if (!namesToNotify.TryGetValue(componentConfigurationReference.ComponentName, out var properties))
            {
                properties = new HashSet<string>();
                namesToNotify.Add(componentConfigurationReference.ComponentName, properties);
            }
            // The HashSet keeps a property once per component, even when several items report it.
            properties.Add(propertyName);
        }

        private void ReportErrorForPropertyNamesMismatch(IEnumerable<string> masterPropertyNames, QualifiedName componentName, HashSet<string> componentSpecificProperties)
        {
            StringBuilder logMessage = new StringBuilder();

            logMessage.AppendLine(FormattableString.Invariant($"{nameof(SignalStateChanged)} has mismatch between component specific property names and master set of property names"));
            logMessage.AppendLine(FormattableString.Invariant($"Component: {componentName}"));
            // Aggregate joins the names with commas, turning {a, b} into "a,b".
            logMessage.AppendLine(FormattableString.Invariant($"Component property names: {componentSpecificProperties.Aggregate((s, prop) => FormattableString.Invariant($"{s},{prop}"))}"));
            logMessage.AppendLine(FormattableString.Invariant($"Master property names: {masterPropertyNames.Aggregate((s, prop) => FormattableString.Invariant($"{s},{prop}"))}"));

            Log.ReportErrorInternal(1622331574, logMessage.ToString());
        }
        
        private bool IsTransactionItemForComponentConfigurationReference(TransactionItem transactionItem)
        {
            // A null TargetElement fails the type test and yields false.
            return transactionItem.TargetElement is ComponentConfigurationReferenceDependencySource;
        }
    }
}
