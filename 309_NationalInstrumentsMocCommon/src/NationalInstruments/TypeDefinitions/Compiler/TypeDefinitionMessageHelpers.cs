using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Static helper for <see cref="TypeDefinition"/> related messages.
    /// </summary>
    public static class TypeDefinitionMessageHelpers
    {
        /// <summary>
        /// Creates messages for any items having bindings whose bindable element has been rejected by an update.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Some items cannot accept a type definition update. For those items, a message is created for a <see cref="DataItem"/> item 
        /// that has a binding with that item.
        /// </para>
        /// <para>
        /// The messages are created directly on the <see cref="DataItem"/>'s corresponding DFIR node.
        /// </para>
        /// </remarks>
        /// <param name="dataItems">The data items to check.</param>
        /// <param name="findOrCreateDfirDataItem">A function that gets the corresponding DFIR data item for a data item.</param>
        public static void CreateMessagesForTypesRejectingUpdates(IEnumerable<DataItem> dataItems, Func<DataItem, Dfir.DataItem> findOrCreateDfirDataItem)
        {
            foreach (var dataItem in dataItems)
            {
                Dfir.DataItem dfirDataItem = null;
                foreach (var binding in dataItem.GetBindings())
                {
                    var bindable = binding.Bindable;

                    if (bindable != null)
                    {
                        // Every descendant of the bound element is checked, not just the element,
                        // so a rejecting control nested inside a container is still reported.
                        var childToMessage = bindable.Element.GetSelfAndDescendantsBreadthFirst()
                            .OfType<UIModel>()
                            .Where(element => element.GetTypeDefinitionUpdateRejectionReasons() != TypeDefinitionRejectionReasons.None);
                        foreach (var rejectingModel in childToMessage)
                        {
                            // The DFIR data item is looked up or created lazily, only once the
                            // first rejecting model is found, so data items with no rejecting
                            // bindings never get a DFIR node created for them.
                            dfirDataItem ??= findOrCreateDfirDataItem(dataItem);

                            var updateRejectionReasons = rejectingModel.GetTypeDefinitionUpdateRejectionReasons();
                            // Both flags can be set on one model, in which case two separate
                            // messages are added to the same DFIR data item.
                            if (updateRejectionReasons.FlagIsSet(TypeDefinitionRejectionReasons.InvalidControlHierarchy))
                            {
                                dfirDataItem.SetDfirMessage(
                                    TypeDefinitionUserMessages.CreateControlDefinitionUpdateRejectedToMaintainValidControlHierarchyMessage(
                                        rejectingModel.Identifier));
                            }

                            if (updateRejectionReasons.FlagIsSet(TypeDefinitionRejectionReasons.PreservingCustomValue))
                            {
                                dfirDataItem.SetDfirMessage(
                                    TypeDefinitionUserMessages.CreateTypeDefinitionUpdateRejectedByControlToPreserveValues(
                                        rejectingModel.Identifier));
                            }
                        }
                    }
                }
            }
        }
    }
}
