/*
 * Collects the extra elements a merge must carry with a bound panel control, then fixes up its
 * data item references after merging. GetItemsToAddToBuilder yields each bound data item, the
 * first diagram terminal and its label when the model is primary, and finally the base service's
 * items. ProcessItem runs the base processing first, then remaps each DataItemBindingExpression
 * through the resolver's old-to-new identifier map, then tags the active transaction with the
 * merged control direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// DataItem Merge script service
    /// </summary>
    public class DataItemMergeSourceService : PanelMergeSourceService
    {
        /// <inheritdoc cref="PanelMergeSourceService.GetItemsToAddToBuilder(UIModel, bool)" />
        public override IEnumerable<MergeElement> GetItemsToAddToBuilder(UIModel forModel, bool isPrimary)
        {
            var panelModel = forModel.ToBindable();
            // When ToBindable gives null, the iterator ends at once and yields nothing, not even
            // the base service's items.
            if (panelModel != null)
            {
                // Bindings without a DataItem are skipped, and each remaining binding yields its
                // data item, so one data item bound through two bindings is yielded twice.
                foreach (var binding in panelModel.GetBindings().Where(bp => bp.DataItem != null))
                {
                    // Save all referenced data items
                    yield return new MergeElement(binding.DataItem, "./ancestor::SourceFile/=IDataItemOwner");

                    // Only the primary model carries the diagram side: the first data accessor and
                    // its label, placed under DiagramUnplacedItems so that the terminal keeps its
                    // position.
                    if (isPrimary)
                    {
                        // Save connected terminals to maintain their position
                        var firstTerminal = binding.DataItem.DataAccessors.FirstOrDefault();
                        if (firstTerminal != null)
                        {
                            yield return new MergeElement(firstTerminal, "./ancestor::SourceFile/=IDataItemOwner/=DiagramUnplacedItems");
                            if (firstTerminal.Label != null)
                            {
                                yield return new MergeElement(firstTerminal.Label, "./ancestor::SourceFile/=IDataItemOwner/=DiagramUnplacedItems");
                            }
                        }
                    }
                }

                foreach (MergeElement item in base.GetItemsToAddToBuilder(forModel, isPrimary))
                {
                    yield return item;
                }
            }
        }

        /// <inheritdoc />
        public override void ProcessItem(UIModel forModel, MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            base.ProcessItem(forModel, resolver, target, startingMergeLocation);

            foreach (var bindingExpression in forModel
                .AllBindingExpressions.Select(kvp => kvp.Value)
                .OfType<DataItemBindingExpression>())
            {
                var oldToNewIds = resolver.OldToNewIds;
                ContentId mappedId;
                // Identifiers missing from the map are left unchanged.
                if (oldToNewIds.TryGetValue(bindingExpression.DataItemIdentifier, out mappedId))
                {
                    bindingExpression.UpdateDataItemIdentifier(mappedId);
                }
            }

            // A direction tag is added only when some DataItemBindingExpression exists and
            // MergeData holds a ControlDirection entry that parses as a Directionality; otherwise
            // nothing is tagged.
            if (forModel.AllBindingExpressions.Select(prop => prop.Value).Where(prop => prop is DataItemBindingExpression).Any())
            {
                string direction;
                Directionality controlDirection;

                if (resolver.Script.MergeData.TryGetValue("ControlDirection", out direction) &&
                    Enum.TryParse(direction, out controlDirection))
                {
                    forModel.TransactionManager.ActiveCompositeTransaction.AddTag(new ControlDirectionTag(forModel, controlDirection));
                }
            }
        }
    }
}
