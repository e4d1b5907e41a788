/*
 * Keeps build specifications in mirroring target scopes in step with edits made to a build
 * specification in the scope they mirror, and removes configuration references from a build spec
 * when a component envoy is removed from it. Execute gives every transaction item to two passes in
 * order: DeleteConfigurationReferences, then SynchronizeBuildSpecs. SynchronizeBuildSpecs
 * dispatches first on the item kind (owner change or property change), then on the target element
 * type or the property name. Each handler checks ShouldManipulateDefinition, walks the owning
 * target scope's MirroringScopes, finds the same-named build spec in each through
 * GetMirroredBuildSpecificationDefinition, and applies the same change there.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.AutoLayout;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// A batch rule for build specifications.  It puts all the tricky logic into one place.
    /// </summary>
    internal class BuildSpecificationBatchRule : BatchRule
    {
        /// <summary>
        /// Executes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="context">The context.</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Runs before synchronization; both passes receive every item and each decides for
            // itself whether the item concerns it.
            DeleteConfigurationReferences(item);
            SynchronizeBuildSpecs(item);
        }

        /// <summary>
        /// Fix up the build specifications with respect to what change occurred.
        /// </summary>
        /// <param name="item">The item.</param>
        private static void SynchronizeBuildSpecs(TransactionItem item)
        {
            // Items without a target element have nothing to mirror, so neither dispatch branch
            // runs.
            if (item?.TargetElement == null)
            {
                return;
            }

            // Only owner changes and property changes are mirrored; any other item type reaches
            // the end of the method without effect.
            if (item is OwnerComponentTransactionItem ownerComponentTransactionItem)
            {
                HandleOwnerComponentTransactionItem(ownerComponentTransactionItem);
                return;
            }

            if (item is PropertyTransactionItem propertyTransactionItem)
            {
                HandlePropertyTransactionItem(propertyTransactionItem);
            }
        }

        /// <summary>
        /// If an entire confguration has been removed from a component then all of the build specs
        /// should be checked for a configuration reference to that configuration and if they have
        /// one it should be removed.  This is to avoid copied configurations building specifications
        /// that are not incremented/not correct.
        /// </summary>
        /// <param name="item">The item to use to determine whether to delete the configuration references
        /// from the build specifications.</param>
        private static void DeleteConfigurationReferences(TransactionItem item)
        {
            // AsOwnerChange views the item as an owner change between envoys; when it is not one,
            // IsValid is false and the method returns.
            var change = item.AsOwnerChange<Envoy, Envoy>();
            if (!change.IsValid || change.ChangeType != OwnerComponentChangeType.ItemRemoved)
            {
                return;
            }

            var component = change.Component;
            // Only removals of component envoys are handled, decided by comparing the overriding
            // model definition type string.
            if (component == null || component.OverridingModelDefinitionType != "ComponentDefinition")
            {
                return;
            }

            var oldOwner = change.OldOwner;
            // The component must have been removed from a build specification envoy, whose
            // reference definition is the build spec to clean up.
            if (oldOwner == null || oldOwner.IsBuildSpecificationEnvoy() == false)
            {
                return;
            }

            if (!(oldOwner.ReferenceDefinition is BuildSpecificationDefinition oldBuildSpecification))
            {
                return;
            }

            // ToList takes a snapshot because RemoveComponentConfigurationReference changes the
            // Components collection that ComponentConfigurationReferences reads from.
            foreach (var configReference in oldBuildSpecification.ComponentConfigurationReferences.ToList())
            {
                // Only dependency-source references are considered; references of other kinds are
                // left in place.
                if (!(configReference is ComponentConfigurationReferenceDependencySource configRefDependSrc))
                {
                    continue;
                }

                // A reference belongs to the removed component when the first segment of its
                // target equals the last segment of the component's name; for a component named
                // A.B, a target whose first segment is B is removed.
                if (configRefDependSrc.Target.First == component.Name.Last)
                {
                    oldBuildSpecification.RemoveComponentConfigurationReference(configReference);
                }
            }
        }

        private static void HandleOwnerComponentTransactionItem(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            var element = ownerComponentTransactionItem.TargetElement;
            // The mirrored owner changes are the addition of a configuration reference and the
            // addition or removal of a compiler symbol; other owner changes are ignored.
            if (element is ComponentConfigurationReference)
            {
                AddComponentConfigurationReferenceUnderMirrors(ownerComponentTransactionItem);
                return;
            }

            if (element is CompilerSymbol)
            {
                AddOrRemoveConditionalCompilerSymbolUnderMirrors(ownerComponentTransactionItem);
            }
        }

        private static void HandlePropertyTransactionItem(PropertyTransactionItem propertyTransactionItem)
        {
            var element = propertyTransactionItem.TargetElement;
            // Property names are tested before the element type, and a match goes to a handler
            // that casts the target to BuildSpecificationDefinition.
            if (propertyTransactionItem.PropertyName == BuildSpecificationDefinition.TopLevelComponentConfigurationReferenceIdPropertyName)
            {
                UpdateTopLevelComponentConfigurationReferenceUnderMirrors(propertyTransactionItem);
            }
            else if (propertyTransactionItem.PropertyName == BuildSpecificationDefinition.HasUserDefinedNamePropertyName)
            {
                UpdateHasUserDefinedNameUnderMirrors(propertyTransactionItem);
            }
            else if (element is CompilerSymbol)
            {
                // Any other property change on a compiler symbol goes here, where only Name and
                // Value are acted on.
                UpdateConditionalCompilerSymbolItemsUnderMirrors(propertyTransactionItem);
            }
        }

        private static void AddComponentConfigurationReferenceUnderMirrors(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            var componentConfigurationReference = (ComponentConfigurationReference)ownerComponentTransactionItem.TargetElement;

            // A null old owner marks a newly added reference rather than a moved one. If the owner
            // is not a build spec, the as-cast yields null and ShouldManipulateBuildSpec returns
            // false, so the cast below is reached only for build specs.
            if (ownerComponentTransactionItem.OldOwner == null &&
                ShouldManipulateBuildSpec(componentConfigurationReference.Owner as BuildSpecificationDefinition))
            {
                AddConfigurationReferenceToBuildSpecsUnderMirrors(
                    (BuildSpecificationDefinition)componentConfigurationReference.Owner, componentConfigurationReference);
            }
        }

        private static void AddConfigurationReferenceToBuildSpecsUnderMirrors(
            BuildSpecificationDefinition buildSpecificationDefinition, ComponentConfigurationReference configurationReference)
        {
            var buildSpecificationEnvoy = buildSpecificationDefinition.ReferencingEnvoy;
            var mirroringScopes = buildSpecificationEnvoy.GetOwningTargetScope().MirroringScopes;
            foreach (var mirroringScope in mirroringScopes)
            {
                var mirroredBuildSpecification = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);
                // The mirrored spec gets a duplicate only when it has no reference with the same
                // component name, so repeating the change does not create duplicates.
                mirroredBuildSpecification.AddCopyOfComponentConfigurationReferenceIfNecessary(configurationReference);
            }
        }

        private static BuildSpecificationDefinition GetMirroredBuildSpecificationDefinition(BuildSpecificationDefinition buildSpecificationDefinition, ITargetScopeService mirroringScope)
        {
            var buildSpecificationEnvoy = buildSpecificationDefinition.ReferencingEnvoy;
            // The mirrored spec is found by the source envoy's name in the mirroring target scope.
            // First throws when the name does not resolve, so each mirroring scope must hold a
            // build spec with that name.
            var mirroredBuildSpecification =
                (BuildSpecificationDefinition)mirroringScope.TargetScope.LocalResolve(buildSpecificationEnvoy.Name)
                .First().ReferenceDefinition;
            return mirroredBuildSpecification;
        }

        private static void AddOrRemoveConditionalCompilerSymbolUnderMirrors(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            // For a removal the symbol's table is its old owner, otherwise its new owner; without
            // a table owned by a build spec the change is not mirrored.
            var symbolTable = GetSymbolTable(ownerComponentTransactionItem);
            var buildSpecificationDefinition = symbolTable?.Owner as BuildSpecificationDefinition;

            if (!ShouldManipulateBuildSpec(buildSpecificationDefinition))
            {
                return;
            }

            var buildSpecificationEnvoy = buildSpecificationDefinition.ReferencingEnvoy;
            var mirroringScopes = buildSpecificationEnvoy.GetOwningTargetScope().MirroringScopes;
            var compilerSymbol = (CompilerSymbol)ownerComponentTransactionItem.TargetElement;
            foreach (var mirroringScope in mirroringScopes)
            {
                var mirroredBuildSpecification = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);
                // A removal is applied by matching on the symbol name; every other change type
                // adds the symbol's name and value to the mirrored table.
                if (ownerComponentTransactionItem.ChangeType == OwnerComponentChangeType.ItemRemoved)
                {
                    RemoveConditionalCompileSymbol(mirroredBuildSpecification, compilerSymbol);
                }
                else
                {
                    AddConditionalCompileSymbol(mirroredBuildSpecification, compilerSymbol);
                }
            }
        }

        private static void AddConditionalCompileSymbol(BuildSpecificationDefinition mirroredBuildSpecDefinition, CompilerSymbol compilerSymbolToAdd)
        {
            mirroredBuildSpecDefinition.CompilerSymbolTable.AddCompilerSymbol(compilerSymbolToAdd.Name, compilerSymbolToAdd.Value);
        }

        private static void RemoveConditionalCompileSymbol(BuildSpecificationDefinition mirroredBuildSpecDefinition, CompilerSymbol compilerSymbolToRemove)
        {
            // The mirrored table holds its own symbol objects, so the match is by name rather than
            // by identity; nothing is removed when no symbol has that name.
            var existingSymbol = mirroredBuildSpecDefinition.CompilerSymbolTable.CompilerSymbols.FirstOrDefault(compilerSymbol => compilerSymbol.Name == compilerSymbolToRemove.Name);
            if (existingSymbol != null)
            {
                mirroredBuildSpecDefinition.CompilerSymbolTable.RemoveCompilerSymbol(existingSymbol);
            }
        }

        private static CompilerSymbolTable GetSymbolTable(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            if (ownerComponentTransactionItem.ChangeType == OwnerComponentChangeType.ItemRemoved)
            {
                return ownerComponentTransactionItem.OldOwner as CompilerSymbolTable;
            }

            return ownerComponentTransactionItem.NewOwner as CompilerSymbolTable;
        }

        private static bool ShouldManipulateBuildSpec(BuildSpecificationDefinition buildSpecificationDefinition)
        {
            return ShouldManipulateDefinition(buildSpecificationDefinition);
        }

        private static bool ShouldManipulateDefinition(Definition definition)
        {
            // Null definitions, definitions that are not rooted and definitions in a temporary
            // build spec scope are never mirrored.
            if (definition == null)
            {
                return false;
            }

            if (!definition.Rooted)
            {
                return false;
            }

            if (DefaultComponentHelpers.IsTemporaryBuildSpecScope(definition.GetOwningScope()))
            {
                return false;
            }

            // A definition without an owning target scope is also rejected by the null check
            // below.
            var owningScope = definition.ReferencingEnvoy.GetOwningTargetScope();

            // The top most definition is one that is mirrored, meaning it did not originate from someone 
            // editing it, but rather from a mirroring action itself.  Since the mirroring action also
            // calls the above code paths given that the thing is being mirrored (A Build Specification)
            // we don't want to do the mirroring operation again.
            return owningScope != null && owningScope.MirroredScope == null;
        }

        private static void UpdateTopLevelComponentConfigurationReferenceUnderMirrors(
            PropertyTransactionItem propertyTransactionItem)
        {
            var buildSpecificationDefinition = (BuildSpecificationDefinition)propertyTransactionItem.TargetElement;
            if (!ShouldManipulateBuildSpec(buildSpecificationDefinition))
            {
                return;
            }

            var buildSpecificationEnvoy = buildSpecificationDefinition.ReferencingEnvoy;
            var owningScope = buildSpecificationEnvoy.GetOwningTargetScope();
            var mirroringScopes = owningScope.MirroringScopes;
            foreach (var mirroringScope in mirroringScopes)
            {
                UpdateTopLevelComponentConfigurationForMirroredBuildSpecification(buildSpecificationDefinition,
                    mirroringScope);
            }
        }

        private static void UpdateTopLevelComponentConfigurationForMirroredBuildSpecification(
            BuildSpecificationDefinition buildSpecificationDefinition, ITargetScopeService mirroringScope)
        {
            var mirroredBuildSpecification = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);

            // The mirrored top-level reference is chosen by sharing the same Configuration, so a
            // matching reference must already exist in the mirrored spec, for example one copied
            // earlier by AddConfigurationReferenceToBuildSpecsUnderMirrors; First throws
            // otherwise.
            var matchingComponentConfigurationReference =
                mirroredBuildSpecification.ComponentConfigurationReferences.First(ccr =>
                    ccr.Configuration == buildSpecificationDefinition.TopLevelComponentConfigurationReference.Configuration);
            mirroredBuildSpecification.TopLevelComponentConfigurationReference = matchingComponentConfigurationReference;
        }

        private static void UpdateHasUserDefinedNameUnderMirrors(PropertyTransactionItem propertyTransactionItem)
        {
            var buildSpecificationDefinition = (BuildSpecificationDefinition)propertyTransactionItem.TargetElement;
            if (!ShouldManipulateBuildSpec(buildSpecificationDefinition))
            {
                return;
            }

            var buildSpecificationEnvoy = buildSpecificationDefinition.ReferencingEnvoy;
            var owningScope = buildSpecificationEnvoy.GetOwningTargetScope();
            var mirroringScopes = owningScope.MirroringScopes;
            foreach (var mirroringScope in mirroringScopes)
            {
                var mirroredBuildSpecification = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);
                // Copies the flag as it currently stands on the source spec rather than reading
                // the transaction's new value.
                mirroredBuildSpecification.HasUserDefinedName = buildSpecificationDefinition.HasUserDefinedName;
            }
        }

        private static void UpdateConditionalCompilerSymbolItemsUnderMirrors(PropertyTransactionItem propertyTransactionItem)
        {
            var updatedCompilerSymbol = (CompilerSymbol)propertyTransactionItem.TargetElement;
            // The symbol must sit in a compiler symbol table owned by a build spec; otherwise the
            // null-conditional chain gives null and ShouldManipulateBuildSpec stops the update.
            var buildSpecificationDefinition = (updatedCompilerSymbol.Owner as CompilerSymbolTable)?.Owner as BuildSpecificationDefinition;
            if (!ShouldManipulateBuildSpec(buildSpecificationDefinition))
            {
                return;
            }

            var buildSpecificationEnvoy = buildSpecificationDefinition.ReferencingEnvoy;
            var owningScope = buildSpecificationEnvoy.GetOwningTargetScope();
            var mirroringScopes = owningScope.MirroringScopes;
            foreach (var mirroringScope in mirroringScopes)
            {
                var mirroredBuildSpecification = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);

                if (propertyTransactionItem.PropertyName == "Name")
                {
                    // On a rename the mirrored symbol still has the old name, so it is located by
                    // the transaction's OldValue and then given the NewValue.
                    var oldName = (string)propertyTransactionItem.OldValue;
                    var csOld = mirroredBuildSpecification.CompilerSymbolTable.Components.OfType<CompilerSymbol>().First(compilerSymbol => compilerSymbol.Name == oldName);
                    csOld.Name = (string)propertyTransactionItem.NewValue;
                }
                else if (propertyTransactionItem.PropertyName == "Value")
                {
                    // On a value change the name is unchanged, so the mirrored symbol is located
                    // by the updated symbol's current name; First throws if the mirrored table has
                    // no symbol with that name.
                    var cs = mirroredBuildSpecification.CompilerSymbolTable.Components.OfType<CompilerSymbol>().First(copmilerSymbol => copmilerSymbol.Name == updatedCompilerSymbol.Name);
                    cs.Value = (string)propertyTransactionItem.NewValue;
                }
            }
        }
    }
}
