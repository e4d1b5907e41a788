/*
 * Decides whether a batch of transaction items matters to a build spec. Specs that are not
 * subsystem specs accept every batch. For a subsystem spec, a batch counts if any item touches
 * content at or below that subsystem. The check covers the item's target element and, for
 * ownership changes, both the old and the new owner.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Compiler
{
    internal sealed class SubsystemTransactionItemFilter : IRelevanceToBuildSpecFilter
    {
        public bool IsRelevant(IEnumerable<TransactionItem> items, BuildSpec buildSpec)
        {
            if (!SubsystemBuildSpecUtilities.IsSubsystemBuildSpec(buildSpec))
            {
                return true;
            }

            return items.Any(x => IsRelevant(x, buildSpec));
        }

        private static bool IsRelevant(TransactionItem item, BuildSpec buildSpec)
        {
            return GetTransactionItemTargets(item).Any(x => IsRelevant(buildSpec, x as ISystemModelContent));
        }

        private static IEnumerable<Element> GetTransactionItemTargets(TransactionItem item)
        {
            if (item is OwnerComponentTransactionItem ownerComponentTransactionItem)
            {
                yield return ownerComponentTransactionItem.OldOwner;
                yield return ownerComponentTransactionItem.NewOwner;
            }
            // The target element is yielded for every item, after the two owners when the item is
            // an owner change.
            yield return item.TargetElement;
        }

        private static bool IsRelevant(BuildSpec buildSpec, ISystemModelContent content)
        {
            // Elements that are not system model content become null through the as-cast and are
            // rejected, as is content without a facade.
            var facade = content?.FindSystemModelFacade();
            if (facade == null)
            {
                return false;
            }

            var subsystem = SubsystemBuildSpecUtilities.FindSubsystem(facade.RootTree, buildSpec);
            return subsystem != null && content.SelfAndAncestorContent.Contains(subsystem);
        }
    }
}
