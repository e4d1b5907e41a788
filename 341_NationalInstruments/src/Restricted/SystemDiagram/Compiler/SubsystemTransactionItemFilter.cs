/*
 * Decides whether a batch of transaction items concerns the subsystem that a build spec targets.
 * Build specs that are not subsystem build specs accept every batch. Otherwise a batch is relevant
 * if any item's target is the subsystem or lies inside it; for an ownership change, its old or new
 * owner also counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MetaDiagram.Compiler;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Checks if <see cref="TransactionItem"/>s are relevant to specific subsystems.
    /// </summary>
    internal class SubsystemTransactionItemFilter : IRelevanceToBuildSpecFilter
    {
        /// <inheritdoc/>
        public bool IsRelevant(IEnumerable<TransactionItem> items, BuildSpec buildSpec)
        {
            if (!buildSpec.IsSubsystemBuildSpec())
            {
                return true;
            }

            // An empty batch is not relevant to a subsystem build spec.
            return items.Any(x => IsRelevant(x, buildSpec));
        }

        private static bool IsRelevant(TransactionItem item, BuildSpec buildSpec)
        {
            // Targets that are not ISystemModelContent become null here and count as not relevant.
            return GetTransactionItemTargets(item).Any(x => IsRelevant(buildSpec, x as ISystemModelContent));
        }

        private static IEnumerable<Element> GetTransactionItemTargets(TransactionItem item)
        {
            if (item is OwnerComponentTransactionItem ownerComponentTransactionItem)
            {
                yield return ownerComponentTransactionItem.OldOwner;
                yield return ownerComponentTransactionItem.NewOwner;
            }

            // Yielded for every item, including ownership changes, where it comes after the two
            // owners.
            yield return item.TargetElement;
        }

        private static bool IsRelevant(BuildSpec buildSpec, ISystemModelContent content)
        {
            if (content == null)
            {
                return false;
            }

            // Content outside a system design definition cannot be matched to a subsystem.
            if (!(((Content)content).FindDefinition() is SystemDesignDefinition systemDesignDefinition))
            {
                return false;
            }

            var subsystem = systemDesignDefinition.SystemModelFacade.RootTree.FindSubsystem(buildSpec);
            // A build spec whose subsystem is not found in the root tree makes every item
            // irrelevant.
            if (IsOrphanedSubsystemBuildSpec(subsystem))
            {
                return false;
            }

            // True when the content is the subsystem itself or any of its descendants.
            return content.SelfAndAncestorContent.Contains(subsystem);
        }

        private static bool IsOrphanedSubsystemBuildSpec(IProcess subsystem)
        {
            // Subsystem doesn't exist, build spec was for a deleted subsystem
            return subsystem is null;
        }
    }
}
