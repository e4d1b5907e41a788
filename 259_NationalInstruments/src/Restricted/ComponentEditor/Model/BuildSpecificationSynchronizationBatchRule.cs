using System;
using System.Linq;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Model
{
    /// <summary>
    /// Keep the mirrors of BuildSpecificationDefinitions in sync with the original after changes have been made to properties and service items.
    /// </summary>
    public class BuildSpecificationSynchronizationBatchRule : BatchRule
    {
        #region Overridden methods

        /// <inheritdoc />
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Transactions that carry no target element have nothing to mirror, so they are
            // skipped.
            if (item == null || item.TargetElement == null)
            {
                return;
            }

            // Ownership item
            var ownerComponentTransactionItem = item as OwnerComponentTransactionItem;
            // Ownership changes are handled first and return at once, so one item never takes both
            // the ownership and the property paths.
            if (ownerComponentTransactionItem != null)
            {
                HandleOwnerComponentTransactionItem(ownerComponentTransactionItem);
                return;
            }

            // Property item
            var propertyItem = item as PropertyTransactionItem;
            if (propertyItem != null)
            {
                HandlePropertyTransactionItem(propertyItem);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Handles the element being added or removed to a BuildSpecificationDefinition.
        /// </summary>
        /// <param name="ownerComponentTransactionItem">The ownership transaction for the BuildSpecificationDefinition.</param>
        private static void HandleOwnerComponentTransactionItem(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            // The type checks run in a fixed order: configuration references, then compiler
            // symbols, then envoys. Any other owned element is ignored.
            var ownedElement = ownerComponentTransactionItem.TargetElement;
            var componentConfigurationReference = ownedElement as ComponentConfigurationReference;
            if (componentConfigurationReference != null)
            {
                AddComponentConfigurationReferenceUnderMirrors(ownerComponentTransactionItem);
                return;
            }

            var compilerSymbol = ownedElement as CompilerSymbol;
            if (compilerSymbol != null)
            {
                AddOrRemoveConditionalCompilerSymbolUnderMirrors(ownerComponentTransactionItem);
                return;
            }

            var envoy = ownedElement as Envoy;
            if (envoy != null)
            {
                AddItemsUnderBuildSpecDefinitionUnderMirrors(ownerComponentTransactionItem);
                return;
            }
        }

        /// <summary>
        /// Handles the changing of properties of a BuildSpecificationDefinition.
        /// </summary>
        /// <param name="propertyTransactionItem">The Property transaction for the property.</param>
        private static void HandlePropertyTransactionItem(PropertyTransactionItem propertyTransactionItem)
        {
            var element = propertyTransactionItem.TargetElement;
            // The build specification reference type is checked together with the property name,
            // so an unrelated element with an AssociatedBuildSpecName property is not synced here.
            if ((element is BuildSpecificationReferenceDefinition) && (propertyTransactionItem.PropertyName == "AssociatedBuildSpecName"))
            {
                UpdateAssociatedBuildSpecForBuildSpecificationReferenceDefinitionUnderMirrors(propertyTransactionItem);
                return;
            }

            // These property names are matched without checking the element type, and the handlers
            // cast the target to BuildSpecificationDefinition.
            if (propertyTransactionItem.PropertyName == "TopLevelComponentRefId")
            {
                UpdateTopLevelComponentConfigurationReferenceUnderMirrors(propertyTransactionItem);
                return;
            }

            if (propertyTransactionItem.PropertyName == "HasUserDefinedName")
            {
                UpdateHasUserDefinedNameUnderMirrors(propertyTransactionItem);
                return;
            }

            // Only the Name and Value properties of a symbol are copied to mirrors. Other symbol
            // properties reach the handler but change nothing.
            if (element is CompilerSymbol)
            {
                UpdateConditionalCompilerSymbolItemsUnderMirrors(propertyTransactionItem);
            }
        }

        /// <summary>
        /// Copy the ComponentConfigurationReference to the Mirrored BuildSpecificationDefinitions
        /// </summary>
        /// <param name="ownerComponentTransactionItem"> Transaction item to Component Configuration reference </param>
        private static void AddComponentConfigurationReferenceUnderMirrors(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            var ccRef = (ComponentConfigurationReference)ownerComponentTransactionItem.TargetElement;
            // A null OldOwner means the reference is new, so only additions are copied. Removals
            // and moves are not mirrored here.
            if (ownerComponentTransactionItem.OldOwner == null && ShouldManipulateBuildSpec(ccRef.Owner as BuildSpecificationDefinition))
            {
                AddConfigurationReferenceToBuildSpecsUnderMirrors((BuildSpecificationDefinition)ccRef.Owner, ccRef);
            }
        }

        /// <summary>
        /// Copy the ComponentConfigurationReference to the Mirrored BuildSpecificationDefinitions
        /// </summary>
        /// <param name="buildSpecificationDefinition">The buildSpecificationDefinition under which mirror needs to add the ComponentConfigurationReference</param>
        /// <param name="configReference">ComponentConfigurationReference that needs to be added to the mirror</param>
        private static void AddConfigurationReferenceToBuildSpecsUnderMirrors(BuildSpecificationDefinition buildSpecificationDefinition, ComponentConfigurationReference configReference)
        {
            // The original's target scope lists every scope that mirrors it. Each mirror gets a
            // copy, and the add skips the copy when it is not needed.
            var scope = buildSpecificationDefinition.ReferencingEnvoy.GetOwningTargetScope();
            foreach (var mirroringScope in scope.MirroringScopes)
            {
                var mirroredBuildSpecDefinition = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);
                mirroredBuildSpecDefinition.AddCopyOfComponentConfigurationReferenceIfNecessary(configReference);
            }
        }

        /// <summary>
        /// Get the corresponding mirror of the build specification definition
        /// </summary>
        /// <param name="buildSpecificationDefinition">Build Specification definition</param>
        /// <param name="mirroringScope">Target scope service that contains the mirror</param>
        /// <returns>The corresponding build specification definition in the mirror</returns>
        private static BuildSpecificationDefinition GetMirroredBuildSpecificationDefinition(BuildSpecificationDefinition buildSpecificationDefinition, ITargetScopeService mirroringScope)
        {
            // The mirror is found by resolving the original envoy's name in the mirroring scope.
            // This needs a match there; if none exists, First throws.
            return (BuildSpecificationDefinition)mirroringScope.TargetScope.Resolve(buildSpecificationDefinition.ReferencingEnvoy.Name).First().ReferenceDefinition;
        }

        /// <summary>
        /// Convert the CompilerSymbol to a ConditionalCompileSymbol
        /// </summary>
        /// <param name="ownerComponentTransactionItem">CompilerSymbol rule transaction item that used to check build specification definition and update mirror</param>
        private static void AddOrRemoveConditionalCompilerSymbolUnderMirrors(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            // On removal the symbol has already left its table, so the table is taken from
            // OldOwner (see GetSymbolTable). A symbol outside a table, or outside a build
            // specification, gives null and is skipped.
            var buildSpecDefinitionOfCompilerSymbol = GetSymbolTable(ownerComponentTransactionItem)?.Owner as BuildSpecificationDefinition;
            if (ShouldManipulateBuildSpec(buildSpecDefinitionOfCompilerSymbol))
            {
                var scope = buildSpecDefinitionOfCompilerSymbol.ReferencingEnvoy.GetOwningTargetScope();
                var symbol = (CompilerSymbol)ownerComponentTransactionItem.TargetElement;
                foreach (var mirroringScope in scope.MirroringScopes)
                {
                    var mirroredBuildSpecDefinition = GetMirroredBuildSpecificationDefinition(buildSpecDefinitionOfCompilerSymbol, mirroringScope);
                    // Removal matches by name in each mirror. Add copies only the name and value,
                    // never the symbol object.
                    if (ownerComponentTransactionItem.ChangeType == OwnerComponentChangeType.Remove)
                    {
                        RemoveConditionalCompileSymbol(mirroredBuildSpecDefinition, symbol);
                    }
                    else
                    {
                        AddConditionalCompileSymbol(mirroredBuildSpecDefinition, symbol);
                    }
                }
            }
        }

        /// <summary>
        /// Add a conditional compiler symbol the mirrored build spec definition
        /// </summary>
        /// <param name="mirroredBuildSpecDefinition">A mirrored build specification definition that will have its symbol table updated</param>
        /// <param name="compilerSymbolToAdd">Compiler symbol to convert to a conditional compiler symbol value to add</param>
        private static void AddConditionalCompileSymbol(BuildSpecificationDefinition mirroredBuildSpecDefinition, CompilerSymbol compilerSymbolToAdd)
        {
            mirroredBuildSpecDefinition.CompilerSymbolTable.AddCompilerSymbol(
                compilerSymbolToAdd.Name, compilerSymbolToAdd.Value);
        }

        /// <summary>
        /// Remove a conditional compiler symbol from the mirrored build spec definition
        /// </summary>
        /// <param name="mirroredBuildSpecDefinition">A mirrored build specification definition that will have its symbol table updated</param>
        /// <param name="compilerSymbolToRemove">The compiler symbol value to remove</param>
        private static void RemoveConditionalCompileSymbol(BuildSpecificationDefinition mirroredBuildSpecDefinition, CompilerSymbol compilerSymbolToRemove)
        {
            // Symbols are matched by name only. A name missing from the mirror is ignored instead
            // of raising an error.
            var symbolToRemove = mirroredBuildSpecDefinition.CompilerSymbolTable.CompilerSymbols.FirstOrDefault(compilerSymbol => compilerSymbol.Name == compilerSymbolToRemove.Name);
            if (symbolToRemove != null)
            {
                mirroredBuildSpecDefinition.CompilerSymbolTable.RemoveCompilerSymbol(symbolToRemove);
            }
        }
        
        /// <summary>
        /// Get the CompilerSymbolTable
        /// </summary>
        private static CompilerSymbolTable GetSymbolTable(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            // OldOwner is valid only for removals, and NewOwner for adds, so the change type picks
            // which owner to read.
            if (ownerComponentTransactionItem.ChangeType == OwnerComponentChangeType.Remove)
            {
                return ownerComponentTransactionItem.OldOwner as CompilerSymbolTable;
            }
            return ownerComponentTransactionItem.NewOwner as CompilerSymbolTable;
        }

        /// <summary>
        /// Add items under the corresponding build spec definitions in mirrored scopes.
        /// Currently handles:
        /// - Envoy-BuildSpecificationDefinition containment (including those containing BuildSpecificationReferenceDefinitions)
        /// - Envoy-BuildSpecificationReferenceDefinition containment
        /// </summary>
        /// <param name="ownerComponentTransactionItem">The ownership transaction for the owner.</param>
        private static void AddItemsUnderBuildSpecDefinitionUnderMirrors(OwnerComponentTransactionItem ownerComponentTransactionItem)
        {
            // Only additions are mirrored. Removed envoys do not change the mirrored build
            // specifications.
            if (ownerComponentTransactionItem.ChangeType != OwnerComponentChangeType.Remove)
            {
                var envoy = (Envoy)ownerComponentTransactionItem.TargetElement;
                // An envoy for a whole build specification resyncs all its reference definitions.
                // An envoy for one reference updates only that reference.
                if (ShouldManipulateBuildSpec(envoy.ReferenceDefinition as BuildSpecificationDefinition))
                {
                    UpdateMirroredBuildSpecificationReferenceDefinitions((BuildSpecificationDefinition)envoy.ReferenceDefinition);
                }
                else if (ShouldManipulateBuildSpecReference(envoy.ReferenceDefinition as BuildSpecificationReferenceDefinition))
                {
                    UpdateMirroredBuildSpecificationReferenceDefinition((BuildSpecificationReferenceDefinition)envoy.ReferenceDefinition);
                }
            }
        }

        /// <summary>
        /// Update all of the mirrored build specification references under buildSpecificationDefinition's mirrors to target the new build specification
        /// </summary>
        /// <param name="buildSpecificationDefinition">The build specification definition whose mirrors will contain the synchronized references.</param>
        private static void UpdateMirroredBuildSpecificationReferenceDefinitions(BuildSpecificationDefinition buildSpecificationDefinition)
        {
            var scope = buildSpecificationDefinition.ReferencingEnvoy.GetOwningTargetScope();
            foreach (var mirroringScope in scope.MirroringScopes)
            {
                var mirroredBuildSpecDefinition = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);
                foreach (var referenceDefinition in mirroredBuildSpecDefinition.BuildSpecificationReferences)
                {
                    // Each mirrored reference takes its associated name from the original. It
                    // reaches that original through the envoy of the scope its own scope mirrors.
                    var copiedDefinition = (BuildSpecificationReferenceDefinition)referenceDefinition.ReferencingEnvoy.GetTargetScopeService().MirroredScope.Envoy.ReferenceDefinition;
                    referenceDefinition.AssociatedBuildSpecificationName = copiedDefinition.AssociatedBuildSpecificationName;
                }
            }
        }

        /// <summary>
        /// Update the mirror of the buildSpecificationReferenceDefinition to target the right associated build specification definition
        /// </summary>
        /// <param name="buildSpecificationReferenceDefinition">The build specification reference definition to which changes are to be mirrored.</param>
        private static void UpdateMirroredBuildSpecificationReferenceDefinition(BuildSpecificationReferenceDefinition buildSpecificationReferenceDefinition)
        {
            var envoy = buildSpecificationReferenceDefinition.ReferencingEnvoy;
            var scope = envoy.GetOwningTargetScope();
            foreach (var mirroringScope in scope.MirroringScopes)
            {
                // Like GetMirroredBuildSpecificationDefinition, this resolves by envoy name and
                // throws if the mirror has no matching entry.
                var mirroredBuildSpecReferenceDefinition = (BuildSpecificationReferenceDefinition)mirroringScope.TargetScope.Resolve(envoy.Name).First().ReferenceDefinition;
                mirroredBuildSpecReferenceDefinition.AssociatedBuildSpecificationName = buildSpecificationReferenceDefinition.AssociatedBuildSpecificationName;
            }
        }

        /// <summary>
        /// Determines whether the build build specification definition should be manipulated to handle changes in an original build specification definition
        /// </summary>
        /// <param name="buildSpecificationDefinition">The build specification definition in question</param>
        /// <returns>True if the buildSpecificationDefinition build specification definition should be manipulated, false otherwise</returns>
        private static bool ShouldManipulateBuildSpec(BuildSpecificationDefinition buildSpecificationDefinition)
        {
            return ShouldManipulateDefinition(buildSpecificationDefinition);
        }

        /// <summary>
        /// Determines whether the build build specification reference definition should be manipulated to handle changes in an original build specification reference Definition
        /// </summary>
        /// <param name="buildSpecificationReferenceDefinition">The build specification reference definition in question</param>
        /// <returns>True if the build build specification reference definition should be manipulated, false otherwise</returns>
        private static bool ShouldManipulateBuildSpecReference(BuildSpecificationReferenceDefinition buildSpecificationReferenceDefinition)
        {
            return ShouldManipulateDefinition(buildSpecificationReferenceDefinition);
        }

        /// <summary>
        /// Determines whether the definition should be manipulated to handle changes in an original definition
        /// </summary>
        /// <param name="definition">The definition in question</param>
        /// <returns>True if the definition should be manipulated, false otherwise</returns>
        private static bool ShouldManipulateDefinition(Definition definition)
        {
            // Null occurs when the as cast at the call site fails, meaning the element is not the
            // expected definition type.
            if (definition == null)
            {
                return false;
            }

            // Definitions not yet rooted in the model have no owning scope to reach mirrors
            // through.
            if (!definition.Rooted)
            {
                return false;
            }

            var scope = definition.GetOwningScope();
            // Temporary build specification scopes are skipped, so edits there never spread to
            // mirrors.
            if (DefaultComponentHelpers.IsTemporaryBuildSpecScope(scope))
            {
                return false;
            }

            var targetScopeService = definition.ReferencingEnvoy.GetOwningTargetScope();
            // Only originals are propagated. A scope that is itself a mirror has a non-null
            // MirroredScope and is skipped, which also stops changes made to a mirror from feeding
            // back.
            if (targetScopeService == null || targetScopeService.MirroredScope != null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update the mirror of the build specification reference definition to target the right associated build specification definition
        /// </summary>
        /// <param name="propertyTransactionItem">Property transaction item</param>
        private static void UpdateAssociatedBuildSpecForBuildSpecificationReferenceDefinitionUnderMirrors(PropertyTransactionItem propertyTransactionItem)
        {
            var buildSpecificationReferenceDefinition = propertyTransactionItem.TargetElement as BuildSpecificationReferenceDefinition;
            if (ShouldManipulateBuildSpecReference(buildSpecificationReferenceDefinition))
            {
                UpdateMirroredBuildSpecificationReferenceDefinition(buildSpecificationReferenceDefinition);
            }
        }

        /// <summary>
        /// Update the Top Level Component Configuration Reference property of a mirrored build specification's Top Level Component Configuration Reference property
        /// </summary>
        /// <param name="propertyTransactionItem">Property transaction item</param>
        private static void UpdateTopLevelComponentConfigurationReferenceUnderMirrors(PropertyTransactionItem propertyTransactionItem)
        {
            var buildSpecificationDefinition = (BuildSpecificationDefinition)propertyTransactionItem.TargetElement;
            if (ShouldManipulateBuildSpec(buildSpecificationDefinition))
            {
                var scope = buildSpecificationDefinition.ReferencingEnvoy.GetOwningTargetScope();
                foreach (var mirroringScope in scope.MirroringScopes)
                {
                    UpdateTopLevelComponentConfigurationForMirroredBuildSpecification(buildSpecificationDefinition, mirroringScope);
                }
            }
        }

        /// <summary>
        /// Update the mirrored build specification's Top Level Component Configuration Reference property
        /// </summary>
        /// <param name="buildSpecificationDefinition">Build Specification definition</param>
        /// <param name="mirroringScope">Target scope service that contains the mirror</param>
        private static void UpdateTopLevelComponentConfigurationForMirroredBuildSpecification(BuildSpecificationDefinition buildSpecificationDefinition, ITargetScopeService mirroringScope)
        {
            var mirroredBuildSpecDefinition = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);
            // Mirrors hold copies of the references, so the one to use is matched by Configuration
            // rather than by identity. First throws if the mirror lacks a reference to that
            // configuration, and the original's top-level reference must not be null.
            var topLevelComponentConfigurationReference = mirroredBuildSpecDefinition.ComponentConfigurationReferences.First(ccr => ccr.Configuration == buildSpecificationDefinition.TopLevelComponentConfigurationReference.Configuration);
            mirroredBuildSpecDefinition.TopLevelComponentConfigurationReference = topLevelComponentConfigurationReference;
        }

        /// <summary>
        /// Synchronize a mirrored build specification definition to match the original build specification definition
        /// </summary>
        /// <param name="propertyTransactionItem">Property transaction item</param>
        private static void UpdateHasUserDefinedNameUnderMirrors(PropertyTransactionItem propertyTransactionItem)
        {
            var buildSpecificationDefinition = (BuildSpecificationDefinition)propertyTransactionItem.TargetElement;
            if (ShouldManipulateBuildSpec(buildSpecificationDefinition))
            {
                var scope = buildSpecificationDefinition.ReferencingEnvoy.GetOwningTargetScope();
                foreach (var mirroringScope in scope.MirroringScopes)
                {
                    var mirroredBuildSpecDefinition = GetMirroredBuildSpecificationDefinition(buildSpecificationDefinition, mirroringScope);
                    mirroredBuildSpecDefinition.HasUserDefinedName = buildSpecificationDefinition.HasUserDefinedName;
                }
            }
        }

        /// <summary>
        /// Update the symbol table items that are mirrors
        /// </summary>
        private static void UpdateConditionalCompilerSymbolItemsUnderMirrors(PropertyTransactionItem propertyTransactionItem)
        {
            var updatedCompilerSymbol = propertyTransactionItem.TargetElement as CompilerSymbol;
            // The definition is reached through two owners, symbol to table to build
            // specification. A symbol outside a table gives null and is skipped. The as cast on
            // the target gives no null check, so the handler relies on the caller having confirmed
            // the target is a CompilerSymbol.
            var buildSpecDefinitionOfSymbol = (updatedCompilerSymbol.Owner as CompilerSymbolTable)?.Owner as BuildSpecificationDefinition;
            if (ShouldManipulateBuildSpec(buildSpecDefinitionOfSymbol))
            {
                var scope = buildSpecDefinitionOfSymbol.ReferencingEnvoy.GetOwningTargetScope();
                foreach (var mirroringScope in scope.MirroringScopes)
                {
                    var mirroredBuildSpecDefinition = GetMirroredBuildSpecificationDefinition(buildSpecDefinitionOfSymbol, mirroringScope);
                    if (propertyTransactionItem.PropertyName == "Name")
                    {
                        // The mirror still carries the old name, because the rename has not
                        // reached it yet. So it is found by OldValue, not by the symbol's current
                        // name.
                        var oldName = (string)propertyTransactionItem.OldValue;
                        var mirroredCompilerSymbol = mirroredBuildSpecDefinition.CompilerSymbolTable.Components.OfType<CompilerSymbol>().First(compilerSymbol => compilerSymbol.Name == oldName);
                        mirroredCompilerSymbol.Name = (string)propertyTransactionItem.NewValue;
                    }
                    else if (propertyTransactionItem.PropertyName == "Value")
                    {
                        // A value change leaves the name as it was, so the mirror is matched by
                        // the original's current name.
                        var mirroredCompilerSymbol = mirroredBuildSpecDefinition.CompilerSymbolTable.Components.OfType<CompilerSymbol>().First(copmilerSymbol => copmilerSymbol.Name == updatedCompilerSymbol.Name);
                        mirroredCompilerSymbol.Value = (string)propertyTransactionItem.NewValue;
                    }
                }
            }
        }

        #endregion
    }
}
