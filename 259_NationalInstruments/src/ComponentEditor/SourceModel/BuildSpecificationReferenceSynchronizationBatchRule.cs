/*
 * A batch rule that keeps build specification references in step with the build specifications
 * they name, reacting to ownership and property changes in a transaction. Execute checks each item
 * against four independent branches: component configuration references added to or removed from a
 * build specification, build specification envoys added, removed or moved between targets, a
 * reference's associated name changing, and a build specification's Name changing. Build
 * specifications are found by matching name among the envoys of a target. When a reference
 * resolves, it is patched to the found envoy. When it does not resolve, its child sparse envoy
 * managers are removed from the project.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Handles fanning out build spec reference creation and removal after associating or unassociating a component.
    /// Handles fanning out build spec reference renaming.
    /// Handles fanning out ownership of new build specifications that should be referenced.
    /// </summary>
    public class BuildSpecificationReferenceSynchronizationBatchRule : BatchRule
    {
        public BuildSpecificationReferenceSynchronizationBatchRule()
        {
        }

        /// <inheritdoc />
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Handle adding or removing a reference
            if (item is OwnerComponentTransactionItem ownerComponentTransactionItem &&
                ownerComponentTransactionItem.TargetElement is ComponentConfigurationReference configRef && configRef.ComponentEnvoy != null)
            {               
                // Only pure additions (no old owner) and pure removals (no new owner) are acted on
                // here; an item with both owners set, or with neither, takes no branch.
                if (ownerComponentTransactionItem.OldOwner == null && ownerComponentTransactionItem.NewOwner != null)
                {
                    // The cast assumes the new owner is a BuildSpecificationDefinition; any other
                    // owner type throws InvalidCastException.
                    BuildSpecificationDefinition buildSpecDefinition = (BuildSpecificationDefinition)ownerComponentTransactionItem.NewOwner;
                    HandleComponentConfigurationReferenceAddedToBuildSpecification(configRef, buildSpecDefinition);
                }
                else if (ownerComponentTransactionItem.OldOwner != null && ownerComponentTransactionItem.NewOwner == null)
                {
                    // The same cast rule applies to the old owner on removal.
                    BuildSpecificationDefinition buildSpecDefinition = (BuildSpecificationDefinition)ownerComponentTransactionItem.OldOwner;
                    HandleComponentConfigurationReferenceRemovedFromBuildSpecification(configRef, buildSpecDefinition);
                }
            }

            // Handle build specificaiton envoy being created/removed/reparented
            if (item is OwnerComponentTransactionItem ownerTransactionItem &&
                ownerTransactionItem.TargetElement is Envoy ownerEnvoy &&
                ownerEnvoy.IsBuildSpecificationEnvoy())
            {
                // The three branches cover a creation, a deletion and a move between owners; an
                // item with both owners null does nothing.
                if (ownerTransactionItem.OldOwner == null && ownerTransactionItem.NewOwner != null)
                {
                    ITargetScopeService newTargetScope = ownerTransactionItem.NewOwner.GetTargetScopeService();
                    HandleBuildSpecificationAddedToTarget(ownerEnvoy, newTargetScope);
                }
                else if (ownerTransactionItem.OldOwner != null && ownerTransactionItem.NewOwner == null)
                {
                    ITargetScopeService oldTargetScope = ownerTransactionItem.OldOwner.GetTargetScopeService();
                    HandleBuildSpecificationRemovedFromTarget(ownerEnvoy, oldTargetScope);
                }
                else if (ownerTransactionItem.OldOwner != null && ownerTransactionItem.NewOwner != null)
                {
                    ITargetScopeService oldTargetScope = ownerTransactionItem.OldOwner.GetTargetScopeService();
                    ITargetScopeService newTargetScope = ownerTransactionItem.NewOwner.GetTargetScopeService();
                    // A move is treated as a removal from the old target followed by an addition
                    // to the new one.
                    HandleBuildSpecificationReparented(ownerEnvoy, oldTargetScope, newTargetScope);
                }
            }

            // Handle the name of a BuildSpecificationReferenceDefinition being changed
            if (item is PropertyTransactionItem propertyTransactionItem &&
                propertyTransactionItem.TargetElement is BuildSpecificationReferenceDefinition buildSpecRef)
            {
				// Target the property using a property name string because it does not yet have a register property.
				if (propertyTransactionItem.PropertyName == "AssociatedBuildSpecName")
				{
					// The new value is cast to QualifiedName, so a value of any other type throws
					// here.
					HandleBuildSpecificationReferenceAssociatedBuildSpecificationNameChanged(buildSpecRef, (QualifiedName)propertyTransactionItem.NewValue);
				}
			}

			// Handle the name of a build specification being changed
			if (item is PropertyTransactionItem buildSpecNamePropertyTransactionItem &&
				buildSpecNamePropertyTransactionItem.TargetElement is Envoy buildSpecEnvoy &&
				buildSpecEnvoy.IsBuildSpecificationEnvoy())
			{
                // The old name is needed to find references that still point at the spec under its
                // previous name; the new name is then written onto them.
                if (buildSpecNamePropertyTransactionItem.PropertyName == "Name")
				{
                    QualifiedName oldName = (QualifiedName)buildSpecNamePropertyTransactionItem.OldValue;
                    QualifiedName newName = (QualifiedName)buildSpecNamePropertyTransactionItem.NewValue;
                    HandleBuildSpecificationNameChanged(buildSpecEnvoy, oldName, newName);
				}
			}
		}

        /// <summary>
        /// Handle the name of a BuildSpecificationReferenceDefinition being changed
        /// </summary>
        private void HandleBuildSpecificationReferenceAssociatedBuildSpecificationNameChanged(BuildSpecificationReferenceDefinition buildSpecRef, QualifiedName newName)
		{
			// Only deal with changes made on saved declarations
			if (buildSpecRef.State != ElementState.Normal)
			{
				// References that are not in the Normal state are skipped, so only saved
				// declarations are re-resolved.
				return;
			}

			// The target is reached through the envoy of the reference; with no target envoy there
			// is no scope to search, and the reference is left untouched.
			Envoy targetEnvoy = buildSpecRef.ReferencingEnvoy.TargetEnvoy;
			if (targetEnvoy == null)
			{
				return;
			}

			ITargetScopeService targetScope = targetEnvoy.Target;
			// This returns null when the target is null or a null target, or when no build
			// specification envoy has the new name.
			Envoy buildSpecEnvoyTarget = ResolveBuildSpecificationNameToEnvoy(targetScope, newName);
			
            if (buildSpecEnvoyTarget != null)
            {
                buildSpecRef.Patch(buildSpecEnvoyTarget);
            }
            else
            {
		        // An unresolved name strips the reference's child sparse envoy managers rather
		        // than leaving them attached to a spec it no longer names.
		        CleanupBuildSpecificationReference(buildSpecRef);
            }
        }

        private void HandleBuildSpecificationNameChanged(Envoy buildSpecEnvoy, QualifiedName oldName, QualifiedName newName)
        {
            // The search uses oldName because the referring references have not been renamed yet;
            // searching by newName would find none of them.
            var referringBuildSpecRefs = BuildSpecificationReferenceExtensions.GetReferringBuildSpecificationReferencesUnderTarget(buildSpecEnvoy.Target, oldName);
            foreach(var buildSpecRef in referringBuildSpecRefs)
            {
                // Every reference in the spec's target that named the old name is retargeted to
                // the new name.
                buildSpecRef.AssociatedBuildSpecificationName = newName;
            }
        }

        // Add same type of Component Reference to the Sparse Envoy Managers available on the associated build specification reference
        private void HandleComponentConfigurationReferenceAddedToBuildSpecification(ComponentConfigurationReference configRef, BuildSpecificationDefinition buildSpecDefinition)
        {
            Envoy buildSpecEnvoy = buildSpecDefinition.ReferencingEnvoy;
            // References are found by the spec's current name, searched within the target that
            // owns the spec's envoy.
            var referringBuildSpecRefs = BuildSpecificationReferenceExtensions.GetReferringBuildSpecificationReferencesUnderTarget(buildSpecEnvoy.Target, buildSpecEnvoy.Name);

            foreach (var buildSpecRef in referringBuildSpecRefs)
            {
                // The match check keeps a reference from gaining a second sparse envoy manager for
                // the same component envoy when one is already present.
                if (!buildSpecRef.ReferencingEnvoy.HasMatchingSparseEnvoyManagers(configRef.ComponentEnvoy))
                {
                    buildSpecRef.ReferencingEnvoy.DuplicateSparseEnvoyManager(configRef.ComponentEnvoy);
                }
            }
        }

        // Remove same type of Component Reference to the Sparse Envoy Managers available on the associated build specification reference
        private void HandleComponentConfigurationReferenceRemovedFromBuildSpecification(ComponentConfigurationReference configRef, BuildSpecificationDefinition buildSpecDefinition)
        {
            Envoy buildSpecEnvoy = buildSpecDefinition.ReferencingEnvoy;
            var referringBuildSpecRefs = BuildSpecificationReferenceExtensions.GetReferringBuildSpecificationReferencesUnderTarget(buildSpecEnvoy.Target, buildSpecEnvoy.Name);

            foreach (var buildSpecRef in referringBuildSpecRefs)
            {
                var buildSpecRefEnvoy = buildSpecRef.ReferencingEnvoy;
                // Only the first matching manager on each reference is removed; a reference with
                // no match is skipped by the null-conditional call.
                var matchingComponentConfigSparseEnvoyMgr = buildSpecRefEnvoy.FindMatchingSparseEnvoyManagers(configRef.ComponentEnvoy).FirstOrDefault();
                matchingComponentConfigSparseEnvoyMgr?.RemoveFromProject();
            }
        }

        private void HandleBuildSpecificationAddedToTarget(Envoy buildSpecEnvoy, ITargetScopeService newTargetScope)
        {
            // Hook up other references in the target that are pointing at the newly added build specification
            var buildSpecRefsPointingAtThis = BuildSpecificationReferenceExtensions.GetReferringBuildSpecificationReferencesUnderTarget(newTargetScope, buildSpecEnvoy.Name);
            foreach (var buildSpecRef in buildSpecRefsPointingAtThis)
            {
                buildSpecRef.Patch(buildSpecEnvoy);
            }

            // The cast assumes the envoy's ReferenceDefinition is a BuildSpecificationDefinition.
            // The references that this spec holds to other specs must then be re-resolved against
            // the new target.
            var buildSpecRefsOnThis = ((BuildSpecificationDefinition)buildSpecEnvoy.ReferenceDefinition).BuildSpecificationReferences;
            foreach (var buildSpecRef in buildSpecRefsOnThis)
            {
                // For example, a reference on this spec that names "B" is patched to the envoy
                // named "B" in the new target if there is one; otherwise it is cleaned up.
                Envoy buildSpecEnvoyTarget = ResolveBuildSpecificationNameToEnvoy(newTargetScope, buildSpecRef.AssociatedBuildSpecificationName);
                if (buildSpecEnvoyTarget != null)
                {
                    buildSpecRef.Patch(buildSpecEnvoyTarget);
                }
                else
                {
                    CleanupBuildSpecificationReference(buildSpecRef);
                }
            }
        }

        private void HandleBuildSpecificationRemovedFromTarget(Envoy buildSpecEnvoy, ITargetScopeService oldTargetScope)
        {
            // Clean up other references in the target that are pointing at the newly deleted build specification
            var buildSpecRefsPointingAtThis = BuildSpecificationReferenceExtensions.GetReferringBuildSpecificationReferencesUnderTarget(oldTargetScope, buildSpecEnvoy.Name);
            foreach (var buildSpecRef in buildSpecRefsPointingAtThis)
            {
                // References that named the removed spec cannot resolve in the old target any
                // more, so their child managers are removed.
                CleanupBuildSpecificationReference(buildSpecRef);
            }
        }

        private void HandleBuildSpecificationReparented(Envoy buildSpecEnvoy, ITargetScopeService oldTargetScope, ITargetScopeService newTargetScope)
        {
            // Removal runs first, so references in the old target are cleaned up before the
            // references in the new target and on the spec itself are patched.
            HandleBuildSpecificationRemovedFromTarget(buildSpecEnvoy, oldTargetScope);
            HandleBuildSpecificationAddedToTarget(buildSpecEnvoy, newTargetScope);
        }

        // Resolves a build specification name to an envoy within a given target
        // Returns null when failed
        private Envoy ResolveBuildSpecificationNameToEnvoy(ITargetScopeService targetScope, QualifiedName buildSpecName)
        {
            // Returning null for a missing or null target sends callers down their cleanup path.
            if (targetScope == null || targetScope.IsNullTarget())
            {
                return null;
            }

            // Only the direct envoys of the target's envoy are searched. If several build
            // specification envoys share the name, the first one found wins.
            var buildSpecEnvoy = targetScope.Envoy.Envoys.FirstOrDefault(
                envoy => envoy.IsBuildSpecificationEnvoy() && envoy.Name == buildSpecName);

            return buildSpecEnvoy;
        }

        // Removes all the child envoys associated with a BuildSpecification Reference
        private void CleanupBuildSpecificationReference(BuildSpecificationReferenceDefinition buildSpecRef)
        {
            // The children are copied into a list first, so that removing them from the project
            // cannot alter the sequence while it is being enumerated.
            var childEnvoys = buildSpecRef.ReferencingEnvoy.GetChildSparseEnvoyManagers().ToList();
            foreach (var childEnvoy in childEnvoys)
            {
                childEnvoy.RemoveFromProject();
            }
        }
    }
}
