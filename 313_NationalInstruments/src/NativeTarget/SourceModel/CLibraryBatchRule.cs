/*
 * Keeps the C entry points of a C Library component in step with its VI items during a
 * transaction. Execute does nothing unless the C Library subtype feature toggle is on and the item
 * has a target element. It then offers every item to two handlers: one reacts to the bool Exported
 * property of a ComponentItemProperties changing, the other to such an item being removed from its
 * ComponentConfiguration. Both handlers filter through IsVIUnderCLibrary. Both add or remove
 * entries through CLibraryComponentSubtypeProperties, which matches entries by the VI's relative
 * qualified name.
 */
using System;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.NativeTarget.SourceModel
{
    internal class CLibraryBatchRule : BatchRule
    {
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            if (item?.TargetElement == null || !ComponentEditorFeatureToggles.IsCLibraryComponentSubtypeEnabled)
            {
                return;
            }

            HandleExportedChanged(item);
            HandleComponentItemPropertiesRemoved(item);
        }

        private static void HandleExportedChanged(TransactionItem item)
        {
            var change = item.AsPropertyChange<ComponentItemProperties, bool>("Exported"); 
            if (change.IsValid && IsVIUnderCLibrary(change.TargetElement))
            {
                var editor = (ComponentConfiguration)change.TargetElement.Owner;
                // A false-to-true change adds an entry point and a true-to-false change removes
                // one; any other change leaves the entries as they are.
                if(change.NewValue)
                {
                    ((CLibraryComponentSubtypeProperties)editor.ComponentSubtypeProperties).AddCLibraryEntryPoint(change.TargetElement);
                }
                else if (change.OldValue)
                {
                    ((CLibraryComponentSubtypeProperties)editor.ComponentSubtypeProperties).RemoveCLibraryEntryPoint((ComponentItemProperties)item.TargetElement);
                }
            }
        }

        private static void HandleComponentItemPropertiesRemoved(TransactionItem item)
        {
            var change = item.AsOwnerChange<ComponentItemProperties, ComponentConfiguration>();
            if (change.IsValid && change.ChangeType == OwnerComponentChangeType.Removed)
            {
                // The item has already left the configuration, so the old owner is passed
                // explicitly instead of being read from the item's Owner.
                if (change.OldOwner != null && IsVIUnderCLibrary(change.OldOwner, change.Component))
                {
                    ((CLibraryComponentSubtypeProperties) change.OldOwner.ComponentSubtypeProperties).RemoveCLibraryEntryPoint((ComponentItemProperties)item.TargetElement);
                }   
            }
        }

        private static bool IsVIUnderCLibrary(ComponentItemProperties properties)
        {
            var editor = (ComponentConfiguration)properties.Owner;
            // An item with no owning configuration is never treated as under a C Library.
            if (editor == null)
            {
                return false;
            }
            return IsVIUnderCLibrary(editor, properties);
        }

        private static bool IsVIUnderCLibrary(ComponentConfiguration configuration, ComponentItemProperties properties)
        {
            // All three must hold: the subtype is "C Library", the configuration's envoy is not
            // under the null target, and the item refers to a VI model definition.
            return configuration.ComponentSubtypeIdentifier.Equals("C Library") && 
                   !configuration.ElementServices.ReferencingEnvoy.IsUnderNullTarget() &&
                   properties.AssociatedEnvoyInformation.ModelDefinitionType == VirtualInstrument.ModelDefinitionTypeKeyword;
        }
    }
}
